/*
 * Binds the top-level tables of the route's course (those with no parent) to a Repeater in orderby
 * order. Each gets a fallback image, its level and a detail URL carrying ASCII forms of the course
 * and table titles. Css and Icon map an id to an animated box style and an icon for the markup.
 */
using System;
using VQData;
using VQModel;
using System.Linq;

namespace BRARALOR.eng.templates.course
{
    public partial class table : System.Web.UI.UserControl
    {
        int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.RouteData.Values["courseId"] != null)
            {
                int.TryParse(this.Page.RouteData.Values["courseId"].ToString(), out Id);
            }
            ViewTable(Id);
        }
        private void ViewTable(int Id)
        {
            UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();
            // AsEnumerable moves the parent and course filters and the sort into memory, over the
            // rows that List returns.
            var item = from t in db.List<eng_table>().AsEnumerable()
                       where t.parent.Equals(null) && t.course_id.Equals(Id)
                       orderby t.@orderby
                       select new
                       {
                           id = t.table_id,
                           title = t.title,
                           images = !string.IsNullOrEmpty(t.images)?t.images: "/eng/img/no_image_80.png",
                           level = t.level,
                           url = common.Helper.VirtualUrl("client-table-detail", "cTitle", common.Helper.ConvertUnicodeToASCII(t.eng_course.title),"tableId",t.table_id,"tTitle",common.Helper.ConvertUnicodeToASCII(t.title)),
                       };
            rptTable.DataSource = item;
            rptTable.DataBind();
            // Dispose follows DataBind, which is when the deferred query runs.
            db.Dispose();
        }
        /// <summary>
        /// Each later check overrides the earlier ones. Css(0) matches every branch and ends as
        /// info with delay 10, Css(9) ends as danger with delay 16, Css(6) also ends as danger, and
        /// Css(7) ends as success with delay 12.
        /// </summary>
        public static string Css(int id)
        {
            string css = "mind-box mind-box-success animated bounceInUp animation-delay-10";
            if (id == 0)
                css = "mind-box mind-box-info animated bounceInUp animation-delay-10";
            if(id % 1==0)
                css = "mind-box mind-box-success animated bounceInUp animation-delay-12";
            if (id % 2 == 0)
                css = "mind-box mind-box-warning animated bounceInUp animation-delay-14";
            if (id % 3 == 0)
                css = "mind-box mind-box-danger animated bounceInUp animation-delay-16";
            if (id % 4 == 0)
                css = "mind-box mind-box-info animated bounceInUp animation-delay-10";
            return css;
        }
        /// <summary>
        /// Same override order as Css, so Icon(6) ends as fa-cogs and Icon(12) as fa-code.
        /// </summary>
        public static string Icon(int id)
        {
            string icon = "fa fa-cloud-download";
            if (id % 1 == 0)
                icon = "fa fa-cloud-download";
            if (id % 2 == 0)
                icon = "fa fa-coffee";
            if (id % 3 == 0)
                icon = "fa fa-cogs";
            if (id % 4 == 0)
                icon = "fa fa-code";
            return icon;
        }
    }
}
