/*
 * Sets a fixed Vietnamese title on the member login page.
 */
using System;

namespace BRARALOR.eng
{
    public partial class login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Đăng nhập thành viên";
        }
    }
}
