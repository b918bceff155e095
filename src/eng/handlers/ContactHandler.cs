/*
 * Accepts a contact message posted as a serialized string in the cmd form field, turns it into a
 * core_contact record in the core data context and saves it, and answers with the plain text
 * Success or Error. When cmd is missing or empty, nothing is written.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI;
using System.Security.Cryptography;

namespace BRARALOR.eng.handlers
{
    public class ContactHandler : IHttpHandler, System.Web.Routing.IRouteHandler
    {

        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            string cmd = context.Request.Form["cmd"];
            if (!String.IsNullOrEmpty(cmd))
            {
                VQData.BusinessLayer<VQModel.CoreModelDataContext> _context = new VQData.BusinessLayer<VQModel.CoreModelDataContext>();

                VQModel.core_contact item = _context.Deserialize<VQModel.core_contact>(cmd);
                // The client-sent id is cleared and the contact date is taken from the server
                // clock as day/month/year text, with / replaced by the culture's date separator.
                item.contact_id = 0;
                item.datecontact = DateTime.Now.ToString("dd/MM/yyyy");
                VQModel.core_contact result = _context.InsertOrUpdate<VQModel.core_contact>(item);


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
