/*
 * Page code-behind whose Page_Load is empty; it runs none of its own code on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.administrator.english.courses
{
    public partial class course_view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
