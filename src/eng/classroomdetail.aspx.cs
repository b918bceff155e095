/*
 * Lists active classrooms twice: bound to a repeater, and written as option tags (id as value,
 * title as text) into a literal; then sets the page title.
 */
using System;
using System.Linq;
using VQData;
using VQModel;
using BRARALOR.common;
using BRARALOR.eng.code;
namespace BRARALOR.eng
{
    public partial class classroomdetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ClassroomList();
        }

        private void ClassroomList() {
            var ui = new VQData.UILayer<VQModel.EnglishModelDataContext>();
            var _lsClassroom = ui.List<eng_classroom>().Where(c => c.active.Equals(true))
                .OrderByDescending(c => c.orderby).OrderByDescending(c => c.createdate)
                .Select(c => new { id = c.classroom_id, title = c.title, code = c.code, createdate = c.createdate, enddate = c.enddate, contents = c.contents });
            rptClassroom.DataSource = _lsClassroom;
            rptClassroom.DataBind();
            // option gets one option tag per classroom; with no classrooms the literal is empty.
            var option = string.Empty;
            // Both DataBind and this loop enumerate the query, so ui.Dispose comes after both.
            foreach (var c in _lsClassroom) {
                var id = ui.GetValue(c, "id");
                var title = ui.GetValue(c, "title");
                option = option + "<option value=" + id + ">" + title + "</option>";
            }
            ltrOption.Text = option;
            ui.Dispose();
            this.Page.Title = "Khóa học tiếng anh Offline";
        }
    }
}
