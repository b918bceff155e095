/*
 * Lists active teachers for a Repeater in ascending orderby order. Each teacher gets an avatar
 * with a fallback image, a detail URL built from its id, and a description whose newlines are
 * replaced by the string "</br>".
 */
using System;
using VQData;
using VQModel;
using System.Linq;

namespace BRARALOR.eng
{
    public partial class teachers : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();

            // AsEnumerable makes the sort and the active filter run in memory over the rows that
            // List returns.
            var item = from t in db.List<eng_teacher>().AsEnumerable()
                       orderby t.@orderby
                       where t.active.Equals(true)                       
                       select new
                       {
                           id = t.id,
                           uen_name = t.fullname,
                           technique = t.technique,
                           images = !string.IsNullOrEmpty(t.avatar) ? t.avatar : "/eng/img/no_image_80.png",
                           url = common.Helper.VirtualUrl("client-teacher-detail","teacherId",t.id),
                           description= (t.description ?? "").Replace("\n","</br>")
                       };
            rptTeach.DataSource = item;
            rptTeach.DataBind();
            // Dispose comes after DataBind because the query is deferred and only runs when
            // DataBind enumerates it.
            db.Dispose();
            this.Page.Title = "Đội ngũ giáo viên";
        }
    }
}
