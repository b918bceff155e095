/*
 * Code-behind for the introduction list page; its load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator.introductions
{
    public partial class introduction_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
