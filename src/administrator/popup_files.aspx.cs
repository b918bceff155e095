/*
 * Copies the name route value, unparsed, into the public name field of the file popup page; it
 * stays empty when the route has no name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator
{
    public partial class popup_files : System.Web.UI.Page
    {
        public string name = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            name = string.Empty;
            if (RouteData.Values["name"] != null)
            {
                name = RouteData.Values["name"].ToString();
            }
        }
    }
}
