/*
 * Sets the public Id field of the news view page from the Id route value; a missing or non-numeric
 * value gives 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq.Dynamic;
namespace BRARALOR.administrator.news
{
    public partial class news_view : System.Web.UI.Page
    {
        public int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (RouteData.Values["Id"] != null)
            {
                int.TryParse(RouteData.Values["Id"].ToString(),out Id);
            }
        }
    }
}
