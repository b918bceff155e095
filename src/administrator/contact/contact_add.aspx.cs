/*
 * Contact edit page that parses the optional Id route value into the public Id field, using 0 when
 * it is absent or not an integer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VQData;
using VQModel;

namespace BRARALOR.administrator.contact
{
    public class contact_add : System.Web.UI.Page
    {
        public int Id;
        protected void Page_Load(object sender, EventArgs e)
        {
            Id = 0;
            if (RouteData.Values["Id"] != null)
                int.TryParse(RouteData.Values["Id"].ToString(), out Id);
        }
    }
}
