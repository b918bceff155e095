/*
 * Parses the Id route value into the public Id field on load; an absent or non-numeric value
 * leaves Id at 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.administrator.events
{
    public partial class events_view : System.Web.UI.Page
    {
        public int Id;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (RouteData.Values["Id"] != null)
            {
                int.TryParse(RouteData.Values["Id"].ToString(), out Id);
            }
        }
    }
}
