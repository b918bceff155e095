/*
 * Renders one active lecture chosen by the lectureId route value. It projects the lecture together
 * with its table and course, binds it to a repeater and counts the view. It then fills the links
 * to the course and table, sets the media URL, type and poster, and lists other active lectures at
 * the same level. The public fields files, mime, poster and username are filled here for the
 * markup to read. username comes from the forms authentication ticket when one exists and stays
 * empty otherwise.
 */
using System;
using VQData;
using VQModel;
using System.Linq;
using BRARALOR.common;
using System.Collections.Generic;

using System.IO;

namespace BRARALOR.eng
{
    public partial class lecturedetail : System.Web.UI.Page
    {
        public string username;
        public int lectureId;
        /// <summary>
        /// These fields are reset at the start of every request in Page_Load, so the markup sees
        /// empty strings when no lecture is found.
        /// </summary>
        public string files = string.Empty, mime = string.Empty, poster = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            username = string.Empty;
            lectureId = 0;
            files = string.Empty; mime = string.Empty; poster = string.Empty;
            if (RouteData.Values["lectureId"] != null)
            {
                int.TryParse(RouteData.Values["lectureId"].ToString(), out lectureId);
            }
            if (lectureId > 0)
            {
                ViewLectureDetail(lectureId);
            }

            System.Web.Security.FormsAuthenticationTicket ticket = VQData.Extension.GetTicket();
            if (ticket != null)
            {
                username = ticket.Name;
            }
        }

        private void ViewLectureDetail(int Id)
        {
            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            // The projection flattens the lecture, its table and the table's course into one
            // object. Null files, english or vietnam become empty strings, and line breaks in both
            // texts become </br> tags. mime is the file extension without its dot, so
            // /uploads/a/lesson.mp4 gives mp4.
            object lecture = ui.Get<eng_lecture>(l => l.lecture_id.Equals(Id) && l.active.Equals(true),
                                                l => new
                                                {
                                                    id = l.lecture_id,
                                                    title = l.title,
                                                    files = l.files,
                                                    mime = Path.GetExtension(l.files ?? "").Replace(".", ""),
                                                    english = (l.english ?? "").Replace("\n", "</br>"),
                                                    vietnam = (l.vietnam ?? "").Replace("\n", "</br>"),
                                                    note = l.note,
                                                    tableId = l.eng_table.table_id,
                                                    tTitle = l.eng_table.title,
                                                    courseId = l.eng_table.eng_course.course_id,
                                                    cTitle = l.eng_table.eng_course.title,
                                                    level = l.eng_table.level,
                                                    hit = l.hit,
                                                    images = !string.IsNullOrEmpty(l.images) ? l.images : "/eng/img/bg3.jpg",
                                                    questionId = l.question_id
                                                }
                                       );
            // The list is bound even when no lecture matched, giving the repeater a single null
            // item.
            rptLecture.DataSource = new List<object> { lecture };
            rptLecture.DataBind();


            if (lecture != null)
            {
                object lId = ui.GetValue(lecture, "id");
                object title = ui.GetValue(lecture, "title");
                object hit = ui.GetValue(lecture, "hit");
                // Writes hit plus one back to this lecture, so each page view raises the counter
                // by one; a value of 7 read here is stored as 8.
                ui.Update<eng_lecture>(lId, "hit", (int)hit + 1);
                object courseId = ui.GetValue(lecture, "courseId");
                object cTitle = ui.GetValue(lecture, "cTitle");
                object tableId = ui.GetValue(lecture, "tableId");
                object tTitle = ui.GetValue(lecture, "tTitle");
                object level = ui.GetValue(lecture, "level");
                object question_id = ui.GetValue(lecture, "questionId");

                files = Convert.ToString(ui.GetValue(lecture, "files"));
                if (!string.IsNullOrEmpty(files))
                {
                    files = "http://" + System.Web.HttpContext.Current.Request.Url.Authority + files;
                }
                else
                {
                    files = "http://" + System.Web.HttpContext.Current.Request.Url.Authority + "/uploads/Video/bigbuckbunnytrailer.m4v";
                }
                mime = ui.GetValue(lecture, "mime").ToString();
                // The extension is empty when files is empty or has no dot; it then defaults to
                // m4v, which matches the fallback video.
                if (string.IsNullOrEmpty(mime))
                {
                    #region Default Video
                    mime = "m4v";
                    #endregion
                }

                object images = ui.GetValue(lecture, "images");
                // The projection already replaced an empty images value with /eng/img/bg3.jpg, so
                // poster is never empty here.
                poster = images.ToString();

                ltrTitle.Text = title.ToString();
                this.Page.Title = title.ToString();
                // The route values carry the ASCII-converted course title, while the link text
                // keeps the original title.
                string urlCourse = Helper.VirtualUrl("client-course-detail", "courseId", courseId,
                                                 "cTitle", Helper.ConvertUnicodeToASCII(cTitle.ToString()));
                ltrCourse.Text = "<a href=" + urlCourse + ">" + cTitle.ToString() + "</a>";

                // The table link takes the course title, the table id and the ASCII-converted
                // table title as route values.
                string urlTable = Helper.VirtualUrl("client-table-detail", "cTitle", cTitle,
                                                    "tableId", tableId, "tTitle",
                                                    Helper.ConvertUnicodeToASCII(tTitle.ToString()));
                ltrTable.Text = "<a href=" + urlTable + ">" + tTitle.ToString() + "</a>";
                // Convert.ToString turns a null level into an empty string.
                ltrLevel.Text = Convert.ToString(level);

                // Related lectures are filtered in memory after AsEnumerable, so every lecture row
                // is loaded; both levels are trimmed before comparing, and tables without a level are
                // skipped.
                List<object> lectureList = ui.List<eng_lecture>().
                                           AsEnumerable().
                                           Where(l => l.active.Equals(true) && !l.lecture_id.Equals(lId)
                                                    && l.eng_table.level != null
                                                    && l.eng_table.level.Trim().Equals(Convert.ToString(level).Trim())
                                           ).
                                           Select(l => new
                                                {
                                                    id = l.lecture_id,
                                                    courseId = l.eng_table.course_id,
                                                    title = l.title,
                                                    images = !string.IsNullOrEmpty(l.images) ? l.images : "/eng/img/no_image_80.png",
                                                    url = Helper.VirtualUrl("client-lecture-detail", "cTitle", Helper.ConvertUnicodeToASCII(l.eng_table.eng_course.title),
                                                                            "tTitle", Helper.ConvertUnicodeToASCII(l.eng_table.title), "lectureId", l.lecture_id, "lTitle", Helper.ConvertUnicodeToASCII(l.title)),
                                                     hit = l.hit,
                                                     price = "",
                                                     level = l.eng_table.level
                                                }
                                           ).
                                           ToList<object>();
                // Each related item carries a ready-made lecture URL and falls back to
                // /eng/img/no_image_80.png when it has no image. price is always an empty string.
                rptLectureRelate.DataSource = lectureList;
                rptLectureRelate.DataBind();
            }

            // The context is disposed last, after the hit update and both bindings have used it.
            ui.Dispose();
        }
    }
}
