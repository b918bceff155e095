/*
 * Sets the public Id field of the user add page from the Id route value; a missing or non-numeric
 * value gives 0, e.g. "5" gives 5.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator.membership
{
    public partial class user_add : System.Web.UI.Page
    {
        public int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            Id=0;
            if (RouteData.Values["Id"] != null)
            {
                int.TryParse(RouteData.Values["Id"].ToString(),out Id);
            }
        }
    }
}
