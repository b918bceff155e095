/*
 * Reads the result value from the request and parses it with JavaScriptSerializer as a list of
 * string-to-string maps. It passes that list straight to UILayer.RenderWrite and stores nothing.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;
using System.Web.Script.Serialization;

namespace BRARALOR.eng.handlers
{
    public class QuestionHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>
        /// One serializer is created per handler instance.
        /// </summary>
        JavaScriptSerializer serializer = new JavaScriptSerializer();
        public void ProcessRequest(HttpContext context)
        {
            var result = context.Request["result"];
            if (!string.IsNullOrEmpty(result))
            {
                // Deserialize throws when result is not valid JSON.
                List<Dictionary<string, string>> json = serializer.Deserialize<List<Dictionary<string, string>>>(result);

                var ui = new UILayer<EnglishModelDataContext>();
                ui.RenderWrite(json);
                ui.Dispose();
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
