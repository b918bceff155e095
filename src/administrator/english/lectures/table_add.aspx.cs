/*
 * Page code-behind that reads an optional integer Id from the route into a public field on each
 * load.
 */
#region

using System;

#endregion

namespace BRARALOR.administrator.english.lectures
{
    public partial class table_add : System.Web.UI.Page
    {
        public int Id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset first, so a request with no Id route value leaves Id at 0.
            Id = 0;
            if (RouteData.Values["Id"] != null)
            {
                // If TryParse fails, Id is set to 0, so a non-numeric Id reads as 0.
                int.TryParse(RouteData.Values["Id"].ToString(), out Id);
            }
        }
    }
}
