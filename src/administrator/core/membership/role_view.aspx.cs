/*
 * Parses the Id route value into the public Id field on load; a missing or non-numeric value
 * leaves 0, so "7" gives 7 and "abc" gives 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARALOR.administrator.common;

namespace BRARALOR.administrator.core.membership
{
    public partial class role_view : System.Web.UI.Page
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
