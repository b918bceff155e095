/*
 * Registers a user posted as the form field "cmd". The value is deserialized into a core_user,
 * server-side fields are forced, and the trimmed username, password and email are encrypted. The
 * user is stored only if no existing user has the same encrypted email or username; otherwise the
 * response is "Success" or "Exist". The routing lookup returns this same instance as the HTTP
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;

namespace BRARALOR.eng.handlers
{
    public class RegisterHandler : IHttpHandler, IRouteHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            string cmd = context.Request.Form["cmd"];
            // A missing or empty cmd writes no response body.
            if (!string.IsNullOrEmpty(cmd))
            {
                BusinessLayer<CoreModelDataContext> bl = new BusinessLayer<CoreModelDataContext>();
                core_user user = bl.Deserialize<core_user>(cmd);
                // These assignments replace any role, active, admin or start date values the
                // client sent.
                user.role_id = null;
                user.active = true;
                user.isadmin = false;
                user.startdate = DateTime.Now.ToString("dd/MM/yyyy");
                user.username = user.username.Trim().Encrypt(true);
                user.password = user.password.Trim().Encrypt(true);
                user.email = user.email.Trim().Encrypt(true);
                // The lookup compares the encrypted values against the stored values.
                var objuser = bl.List<core_user>().Where(u => u.email.Equals(user.email) || u.username.Equals(user.username));
                if (!objuser.Any())
                {
                    bl.InsertOrUpdate(user);
                    context.Response.Write("Success");
                }
                else
                {
                    context.Response.Write("Exist");
                    // The Dispose call after the if/else is skipped by this return, so the handler
                    // disposes here as well.
                    bl.Dispose();
                    return;
                }
                bl.Dispose();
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
