/*
 * Binds the practices of the route's course to a Repeater, each with a detail URL that carries
 * ASCII forms of the course and practice titles. Css and Icon let the markup pick a box style and
 * icon from an id. A missing or unparsable courseId leaves Id at 0, and the query then looks for
 * course_id 0.
 */
using System;
using VQData;
using VQModel;
using System.Linq;

namespace BRARALOR.eng.templates.course
{
    public partial class practise : System.Web.UI.UserControl
    {
        int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.RouteData.Values["courseId"] != null)
            {
                int.TryParse(this.Page.RouteData.Values["courseId"].ToString(), out Id);
            }
            ViewPractise(Id);
        }
        private void ViewPractise(int Id)
        {
            UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();
            var item = from p in db.List<eng_practice>()
                       where p.course_id.Equals(Id)
                       select new
                       {
                           id = p.practice_id,
                           title = p.title,
                           url = common.Helper.VirtualUrl("client-practise-detail","cTitle",common.Helper.ConvertUnicodeToASCII(p.eng_course.title),"practiseId",p.practice_id,"pTitle",common.Helper.ConvertUnicodeToASCII(p.title)),
                           description = p.description
                       };
            rptPractise.DataSource = item;
            rptPractise.DataBind();
            // Dispose follows DataBind, since the deferred query runs only when DataBind
            // enumerates it.
            db.Dispose();
        }
        /// <summary>
        /// Each later check overrides the earlier ones, so the largest matching divisor wins.
        /// Css(6) passes %1, %2 and %3 but not %4 and returns the warning box, while Css(8) ends as
        /// danger.
        /// </summary>
        public static string Css(int id)
        {
            string css = "icon-box icon-box-inverse";
            if (id % 1 == 0)
                css = "icon-box icon-box-success";
            if (id % 2 == 0)
                css = "icon-box icon-box-info";
            if (id % 3 == 0)
                css = "icon-box icon-box-warning";
            if (id % 4 == 0)
                css = "icon-box icon-box-danger";
            return css;
        }
        /// <summary>
        /// Uses the same override order as Css, so Icon(9) ends as fa-star and Icon(4) as
        /// fa-trophy.
        /// </summary>
        public static string Icon(int id)
        {
            string icon = "fa fa-cloud-download";
            if (id % 1 == 0)
                icon = "fa fa-eye";
            if (id % 2 == 0)
                icon = "fa fa-suitcase";
            if (id % 3 == 0)
                icon = "fa fa-star";
            if (id % 4 == 0)
                icon = "fa fa-trophy";            
            return icon;
        }
    }
}
