/*
 * Shows a table chosen by the tableId route value, with a link to its course. When child tables
 * point to it through parent, each child is listed in orderby order with its active lectures,
 * highest lecture orderby first. Otherwise the active lectures directly in the table are listed in
 * a separate repeater. Both paths build each lecture's link from the ASCII-converted course, table
 * and lecture titles.
 */
using System;
using VQData;
using VQModel;
using System.Web.UI.WebControls;
using BRARALOR.common;
using System.Linq;
using System.Collections.Generic;
using System.Web.Security;

namespace BRARALOR.eng
{
    public partial class table : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the route id for the current request; it is 0 when the value is missing or not a
        /// number.
        /// </summary>
        private int Id;
        protected void Page_Load(object sender, EventArgs e)
        {
            Id = 0;
            if (this.Page.RouteData.Values["tableId"] != null)
            {
                int.TryParse(this.Page.RouteData.Values["tableId"].ToString(), out Id);
            }
            
            if (Id > 0)
            {
                ViewTable(Id);
            }
        }

        private void ViewTable(int Id)
        {
            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            // The table lookup has no active check; an unknown id leaves every control empty.
            eng_table table = ui.Get<eng_table>(t => t.table_id.Equals(Id));
            if (table != null)
            {
                // The course link is skipped when no course matches the table's course_id.
                eng_course course = ui.Get<eng_course>(c => c.course_id.Equals(table.course_id));
                if(course != null)
                {
                    // The course route takes the course id and the ASCII-converted course title as
                    // route values.
                    string urlCourse = Helper.VirtualUrl("client-course-detail", "courseId", course.course_id, "cTitle", Helper.ConvertUnicodeToASCII(course.title));
                    ltrCourse.Text = "<a href=" + urlCourse + ">" + course.title + "</a>";
                }

                // The same table title fills both literals and the page title.
                ltrTitle.Text = table.title;
                ltrActive.Text = table.title;
                this.Page.Title = table.title;

                // Children are found in memory after AsEnumerable, so every table row is loaded.
                // For each child, the nested lecture query loads every lecture row again, and it
                // runs only when the result is enumerated.
                IEnumerable<object> tables = ui.List<eng_table>().AsEnumerable().Where(t => t.parent.Equals(Id))
                                                  .OrderBy(t => t.orderby).
                                                   Select(t => new
                                                       {
                                                           id = t.table_id,
                                                           title = t.title,
                                                           images = !string.IsNullOrEmpty(t.images) ? t.images : "/eng/img/no_image.png",
                                                           lectures = ui.List<eng_lecture>().AsEnumerable().
                                                                         Where(l => l.active.Equals(true) && l.table_id.Equals(t.table_id)).
                                                                         OrderByDescending(l => l.orderby).
                                                                         Select(l => new
                                                                              {
                                                                                  id = l.eng_table.table_id,
                                                                                  title = l.title,
                                                                                  tTitle = l.eng_table.level,
                                                                                  images = !string.IsNullOrEmpty(l.images) ? l.images : "/eng/img/no_image.png",
                                                                                  url = Helper.VirtualUrl("client-lecture-detail", "cTitle", Helper.ConvertUnicodeToASCII(l.eng_table.eng_course.title),
                                                                                                          "tTitle", Helper.ConvertUnicodeToASCII(l.eng_table.title), "lectureId", l.lecture_id, "lTitle", Helper.ConvertUnicodeToASCII(l.title))
                                                                              }
                                                                              )
                                                       }
                                                   );
                // Count() runs the deferred query once to test for children, and DataBind runs it
                // again, nested lecture queries included.
                if (tables.Count() > 0)
                {
                    rptTable.DataSource = tables;
                    rptTable.DataBind();
                }
                else
                {
                    // With no child tables, the lectures whose table_id equals this table are
                    // listed instead; an empty result binds an empty repeater.
                    IEnumerable<object> lecture = ui.List<eng_lecture>().AsEnumerable().Where(l => l.active.Equals(true) && l.table_id.Equals(Id)).
                                                     OrderByDescending(l => l.orderby).
                                                     Select(l => new
                                                     {
                                                         id = l.eng_table.table_id,
                                                         title = l.title,
                                                         tTitle = l.eng_table.level,
                                                         images = !string.IsNullOrEmpty(l.images) ? l.images : "/eng/img/no_image.png",
                                                         url = Helper.VirtualUrl("client-lecture-detail", "cTitle", Helper.ConvertUnicodeToASCII(l.eng_table.eng_course.title),
                                                                                 "tTitle", Helper.ConvertUnicodeToASCII(l.eng_table.title), "lectureId", l.lecture_id, "lTitle", Helper.ConvertUnicodeToASCII(l.title))
                                                     }
                                                     );
                    rptLectureNoTable.DataSource = lecture;
                    rptLectureNoTable.DataBind();
                }
            }

            // Dispose stays last, because both repeaters enumerate deferred queries that use this
            // context during DataBind.
            ui.Dispose();
        }
    }
}
