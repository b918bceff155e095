/*
 * Edit or add page for categories. Init lets a request through only if it has a ticket whose role
 * grants the admin_core_category module. Without a ticket it redirects to the admin login. Load
 * then parses the optional Id route value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using VQData;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.administrator.categories
{
    public class category_add : System.Web.UI.Page
    {
        public int Id;
        protected void Page_Init(object serder, EventArgs e)
        {
            FormsAuthenticationTicket ticket = VQData.Extension.GetTicket();
            if (ticket != null)
            {
                int roleId = 0;
                int.TryParse(ticket.UserData, out roleId);
                var roleDic = MembershipData.GetModuleByRoleId(roleId);
                // When the module is missing, the response gets a 401 HTML message and is ended
                // before Load runs.
                if (!roleDic.Contains("admin_core_category"))
                {
                    Response.Write("<h1><font color=red>401: Access denied, contact <a href=\"mailto:webmaster@site.example\">webmaster@site.example</a></font></h1>");
                    Response.End();
                }
            }
            else
            {
                Response.Redirect("/admin/login");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Id = 0;
            // Id is reset to 0 and stays 0 when the route value is absent or not an integer.
            if (RouteData.Values["Id"] != null)
                int.TryParse(RouteData.Values["Id"].ToString(), out Id);
        }
    }
}
