/*
 * Fills the footer with the nine active lectures of highest id and the company information from
 * the site configuration. Each lecture gets a fallback image and a detail URL. The URL is built
 * from ASCII forms of its course, table and lecture titles, reached through its table and that
 * table's course.
 */
using System;
using BRARALOR;
using VQModel;
using VQData;
using System.Linq;

namespace BRARALOR.eng.templates.home
{
    public partial class footer : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ViewLecture();

            BRARALOR.administrator.core.sources.ConfigData conf = new BRARALOR.administrator.core.sources.ConfigData();
            var dict = conf.GetConfigToDic();

            ltrInfoCompany.Text = dict["info_company"];

        }
        private void ViewLecture()
        {
            UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();

            // Filtering, ordering and Take run in memory after AsEnumerable, so every lecture row
            // that List returns is loaded before the nine are picked.
            var itemLecture = from l in db.List<eng_lecture>().AsEnumerable()
                              where l.active.Equals(true)
                              orderby l.lecture_id descending
                              select new
                              {
                                  id = l.lecture_id,
                                  title = l.title,
                                  hit = l.hit,
                                  images = !string.IsNullOrEmpty(l.images) ? l.images : "/eng/img/no_image_80.png",
                                  date = l.createdate,
                                  url = common.Helper.VirtualUrl("client-lecture-detail", "cTitle", common.Helper.ConvertUnicodeToASCII(l.eng_table.eng_course.title), "tTitle", common.Helper.ConvertUnicodeToASCII(l.eng_table.title), "lectureId", l.lecture_id, "lTitle", common.Helper.ConvertUnicodeToASCII(l.title))
                              };
            rptLecture.DataSource = itemLecture.Take(9);
            rptLecture.DataBind();
            // Disposed only after DataBind, which runs the deferred query.
            db.Dispose();
        }
    }
}
