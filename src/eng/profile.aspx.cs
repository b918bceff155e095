/*
 * Shows the member page for the user named in the forms authentication ticket, putting the name in
 * the public user field. When there is no ticket, it redirects to /dang-nhap.
 */
using System;
using System.Web.Security;
using BRARALOR.common;
 
namespace BRARALOR.eng
{
    public partial class profile : System.Web.UI.Page
    {
        public string user;
        protected void Page_Load(object sender, EventArgs e)
        {
            user = string.Empty;
            FormsAuthenticationTicket ticket = VQData.Extension.GetTicket();
            if (ticket != null)
            {
                user = ticket.Name;
                this.Page.Title = "Trang thành viên " + user;
            }
            else
            {
                Response.Redirect("/dang-nhap");
            }
        }
    }
}
