/*
 * Reads courseId from the route, loads that course, and fills the breadcrumb literals and the page
 * title, keywords and description from it. Nothing is set when the id is missing, not a number,
 * zero or negative, or when no course matches.
 */
using System;
using VQData;
using VQModel;

namespace BRARALOR.eng.templates.course
{
    public partial class breadcrumb : System.Web.UI.UserControl
    {
        int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.RouteData.Values["courseId"] != null)
            {
                // A failed parse leaves Id at 0, so the check below skips loading.
                int.TryParse(this.Page.RouteData.Values["courseId"].ToString(), out Id);
            }
            if (Id > 0)
            {
                UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();
                var item = db.Get<eng_course>(c => c.course_id.Equals(Id));
                if (item != null)
                {
                    ltrTitle.Text = item.title;
                    ltrUrl.Text = item.title;
                    this.Page.Title = item.title;
                    this.Page.MetaKeywords = item.title;
                    this.Page.MetaDescription = item.description;
                }
                db.Dispose();
            }
        }
    }
}
