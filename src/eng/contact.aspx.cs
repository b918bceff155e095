/*
 * Sets the browser title of the contact page on each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BRARALOR.eng
{
    public class contact : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Liên hệ";
        }
    }
}
