/*
 * Code-behind for the lecture detail control; its load handler is empty, so the markup alone
 * renders it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.eng.templates.lecture
{
    public partial class lecture_detail : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
