/*
 * Accepts a registration posted as a serialized string in the cmd form field, turns it into an
 * eng_register record and saves it, and answers with the plain text Success or Error. When cmd is
 * missing or empty, the response stays empty.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI;
using System.Security.Cryptography;

namespace BRARALOR.eng.handlers
{
    public class ClassroomHandler :  IHttpHandler, System.Web.Routing.IRouteHandler
    {

        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            string cmd = context.Request.Form["cmd"];
            if (!String.IsNullOrEmpty(cmd))
            {
                VQData.BusinessLayer<VQModel.EnglishModelDataContext> _context = new VQData.BusinessLayer<VQModel.EnglishModelDataContext>();

                VQModel.eng_register item = _context.Deserialize<VQModel.eng_register>(cmd);
                // The client-sent id is cleared and the date is taken from the server clock as
                // day/month/year text; in that format, / becomes the current culture's date
                // separator.
                item.register_id = 0;
                item.date = DateTime.Now.ToString("dd/MM/yyyy");
                VQModel.eng_register result = _context.InsertOrUpdate<VQModel.eng_register>(item);


                // A null result from InsertOrUpdate is reported as Error.
                if (result != null)
                {
                    context.Response.Write("Success");

                }
                else
                    context.Response.Write("Error");
                _context.Dispose();
            }

        }

        #endregion

        #region IHttpHandler Members

        public bool IsReusable
        {
            get { return false; }
        }

        #endregion

        #region IRouteHandler Members

        /// <summary>
        /// Returns itself, so one instance serves every request routed here.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        #endregion
    }
}
