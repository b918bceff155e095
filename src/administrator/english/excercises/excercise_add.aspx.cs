/*
 * Each load resets Id to 0 and then parses the Id route value into it; a missing or non-numeric
 * value such as "x1" leaves 0, and "8" gives 8.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARALOR.administrator.common;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.administrator.english.excercises
{
    public partial class excercise_add : System.Web.UI.Page
    {
        public int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            Id = 0;
            if (RouteData.Values["Id"] != null)
            {
                int.TryParse(RouteData.Values["Id"].ToString(), out Id);
            }
        }
    }
}
