/*
 * Copies the Id route value as raw text into the public Id field, with no parsing; Id is reset to
 * empty on each load and stays empty when the route has no Id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARALOR.administrator.common;

namespace BRARALOR.administrator.english.code
{
    public partial class add : System.Web.UI.Page
    {
        public string Id = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            Id = string.Empty;
            if (RouteData.Values["Id"] != null)
            {
                Id = RouteData.Values["Id"].ToString();
            }
        }
    }
}
