/*
 * Master page that guards the admin area and renders its frame. On init it requires a forms
 * authentication ticket whose name matches an admin user, then shows that name and builds the menu
 * from the modules of the ticket's role. Requests without a ticket go to the login route, and
 * non-admins go to the home route. On load it inserts the breadcrumb user control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using VQData;
using VQModel;
using BRARALOR.administrator.common;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.administrator
{
    public partial class backend : System.Web.UI.MasterPage
    {
        protected void Page_Init(object serder, EventArgs e)
        {
            //Check athentication of user
            FormsAuthenticationTicket ticket = VQData.Extension.GetTicket();
            if (ticket != null)
            {
                var _dbb = new BusinessLayer<CoreModelDataContext>();
                // Usernames are matched in encrypted form, so the ticket name is encrypted before
                // comparing, and the isadmin condition excludes ordinary members.
                var user = _dbb.Get<core_user>(u => u.username.Equals(Extension.Encrypt(ticket.Name, true))
                                                    && u.isadmin.Equals(true));
                if (user != null)
                {
                    ltrUserName.Text = ticket.Name;
                    int roleId = 0;
                    // The role id travels in the ticket's UserData; text that is not a number
                    // yields role 0.
                    int.TryParse(ticket.UserData, out roleId);
                    var roleDic = MembershipData.GetModuleByRoleId(roleId);
                    ltrMenu.Text = ReadXML.MenuAdmin(roleDic);
                }
                else
                {
                    Response.Redirect("/trang-chu");
                    Response.End();
                }
            }
            else
                Response.Redirect("/admin/login");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Control control = LoadControl("~/administrator/controls/breadcrumb.ascx");
            // FindControl returns null if the placeholder is absent, and the Add call below would
            // then throw.
            PlaceHolder place = FindControl("breadcrumb_control") as PlaceHolder;
            place.Controls.Add(control);
        }
    }
}
