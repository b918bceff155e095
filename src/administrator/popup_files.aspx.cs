using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator
{
    public partial class popup_files : System.Web.UI.Page
    {
        public static string name = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every load, so a request without a routed name gets an empty string
            // rather than a value left in the static field.
            name = string.Empty;
            if (RouteData.Values["name"] != null)
            {
                name = RouteData.Values["name"].ToString();
            }
        }
    }
}
