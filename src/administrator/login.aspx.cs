/*
 * Redirects to /admin whenever Extension.GetTicket returns a forms authentication ticket; with no
 * ticket, the login page renders as usual.
 */
using System;
using System.Web;
using System.Web.UI;
using BRARALOR.administrator.core.sources;
using VQData;
using System.Security.Cryptography;

namespace BRARALOR.administrator
{
    public partial class login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthenticationTicket ticket = Extension.GetTicket();
            if (ticket != null)
            {
                Response.Redirect("/admin");
            }
        }
    }
}
