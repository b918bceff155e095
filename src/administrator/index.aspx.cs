/*
 * Code-behind for the administrator index page, whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator
{
    public partial class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
