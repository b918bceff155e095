/*
 * Page code-behind with an empty Page_Load, so nothing of its own runs on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.administrator.english.excercises
{
    public partial class excercise_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
