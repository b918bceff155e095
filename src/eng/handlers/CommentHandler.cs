/*
 * Acts as both route handler and HTTP handler for its path, since GetHttpHandler returns the same
 * instance. ProcessRequest reads the cmd form field and, when it is non-empty, deserializes it
 * into an eng_comment through a business-layer context, which it disposes afterwards.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI;
using System.Security.Cryptography;

namespace BRARALOR.eng.handlers
{
    public class CommentHandler :  IHttpHandler, System.Web.Routing.IRouteHandler
    {   

      

        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            string cmd = context.Request.Form["cmd"];
            // A missing or empty cmd skips creating the data context.
            if (!String.IsNullOrEmpty(cmd))
            {
                VQData.BusinessLayer<VQModel.EnglishModelDataContext> _context = new VQData.BusinessLayer<VQModel.EnglishModelDataContext>();

                VQModel.eng_comment item = _context.Deserialize<VQModel.eng_comment>(cmd);

                _context.Dispose();
            }

        }

        #endregion

        #region IHttpHandler Members

        /// <summary>
        /// False tells ASP.NET not to pool this handler for later requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        #endregion

        #region IRouteHandler Members

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        #endregion
    }
}
