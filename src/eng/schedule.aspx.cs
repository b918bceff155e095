/*
 * Lists active schedule entries, highest orderby first, in a repeater under a fixed Vietnamese
 * title.
 */
using System;
using VQData;
using VQModel;
using BRARALOR.common;
using System.Linq;

namespace BRARALOR.eng
{
    public partial class schedule : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Lịch khai giảng";
            ScheduleList();
        }

        private void ScheduleList()
        {
            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            // The projection renames endate to enddate for the markup. The query stays deferred
            // until DataBind enumerates it.
            rptSchedule.DataSource = ui.List<eng_schedule>().Where(s => s.active.Equals(true)).
                                              OrderByDescending(s => s.orderby).
                                              Select(s => new
                                                 {
                                                     id = s.schedule_id,
                                                     title = s.title,
                                                     createdate = s.createdate,
                                                     enddate = s.endate,
                                                     contents = s.contents
                                                 });
            rptSchedule.DataBind();

            // Dispose must stay after DataBind, because the deferred query still needs the context
            // while the repeater enumerates it.
            ui.Dispose();
        }
    }
}
