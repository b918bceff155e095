/*
 * An HTTP module that, at BeginRequest, answers any request whose file path ends in ".aspx" with a
 * 404 page and ends the response. Route URLs without that extension pass through to their pages.
 */
using System;
using System.Web;

namespace BRARALOR.administrator.common
{
    public class SecurityHttpmodule : IHttpModule
    {
        public SecurityHttpmodule() { }

        public void Dispose()
        {
        }

        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += new EventHandler(application_AuthenticateRequest);
            application.BeginRequest += new EventHandler(Application_BeginRequest);
        }

        void application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        void Application_BeginRequest(object source, EventArgs e)
        {
            HttpApplication _app = (HttpApplication)source;
            HttpContext _context = _app.Context;

            var _file_path = _context.Request.FilePath;

            //Direct requests for .aspx files are answered with 404
            var _extension = VirtualPathUtility.GetExtension(_file_path);
            if (_extension.Equals(".aspx"))
            {
                _context.Response.StatusCode = 404;
                _context.Response.Write("<h1><font color=red>404: Not Found</font></h1>");
                // Response.End stops the request here, so routing and the page handler do not run
                // for it.
                _context.Response.End();
            }
        }
    }
}
