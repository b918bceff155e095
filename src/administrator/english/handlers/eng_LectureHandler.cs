/*
 * Handles admin requests for English lectures and for tables, which form a tree through their
 * parent field, and returns records, paged lists, search results and selection option arrays.
 * ProcessRequest checks a series of request parameters in turn, and each non-empty one triggers
 * its action. The checks are independent ifs, so a request carrying several parameters runs
 * several actions and writes several outputs. Each action or Render method creates its own
 * BusinessLayer, queries or changes data, disposes it, and passes the assembled result to
 * RenderWrite. Delete and lock actions end by re-rendering the requested list page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQModel;
using VQData;
using System.IO;

namespace BRARALOR.administrator.english.handlers
{
    public partial class eng_LectureHandler : IHttpHandler, IRouteHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // The add_lecture value holds a serialized eng_lecture that bl.Deserialize turns back
            // into an entity before it is inserted or updated.
            var add_lecture = context.Request["add_lecture"];
            if (!string.IsNullOrEmpty(add_lecture))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                var seri = bl.Deserialize<VQModel.eng_lecture>(add_lecture);
                // The question id array is flattened into the comma-separated question_id column,
                // so [3,7] is stored as "3,7" and a null array is stored as an empty string;
                // RenderLecture and the list methods split this string again.
                if (seri.question_array_id != null)
                    seri.question_id = String.Join(",", seri.question_array_id); else seri.question_id = String.Empty;
                bl.InsertOrUpdate(seri);
                bl.Dispose();
                // The literal "Success Full" is the whole reply to a successful save.
                context.Response.Write("Success Full");
            }
            var cmd = context.Request["cmd"];
            if (!string.IsNullOrEmpty(cmd))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                // Returns question_id/title pairs for only the questions whose format equals the
                // cmd value; the two null arguments mean no parent field and no preselected
                // values.
                IList<Object> arrayquestion = bl.RenderArray<VQModel.eng_question>("question_id", "title", null, null, c => c.format.Equals(cmd));
                bl.Dispose();

                bl.RenderWrite(arrayquestion);
            }
            var view_lecture = context.Request["view_lecture"];
            if (!string.IsNullOrEmpty(view_lecture))
            {
                var Id = context.Request["Id"];
                this.RenderLecture(Id);
            }
            var search_lecture = context.Request["search_lecture"];
            if (!string.IsNullOrEmpty(search_lecture))
            {
                var keyword = context.Request["keyword"];
                this.RenderSearchLecture(keyword);
            }
            var list_lecture = context.Request["list_lecture"];
            if (!string.IsNullOrEmpty(list_lecture))
            {
                var page = context.Request["page"];
                // Convert.ToInt32 turns a missing page into 0, which gives Skip a negative count;
                // Skip treats that as zero, so the first 15 lectures come back.
                this.RenderListLecture(Convert.ToInt32(page), 15);
            }
            //Delete Lecture
            var delete_lecture = context.Request["delete_lecture"];
            if (!string.IsNullOrEmpty(delete_lecture))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                // The list is rendered again right after the delete, so the client gets the
                // refreshed page in the same response.
                bl.Delete<VQModel.eng_lecture>(delete_lecture);
                bl.Dispose();
                var page = context.Request["page"];
                this.RenderListLecture(Convert.ToInt32(page), 15);
            }
            //LockUnlock Lecture
            var lockunlock_lecture = context.Request["lockunlock_lecture"];
            if (!string.IsNullOrEmpty(lockunlock_lecture))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                // LockUnLock is given the lecture id and the name of the "active" field it works
                // on.
                bl.LockUnLock<VQModel.eng_lecture>(lockunlock_lecture, "active");
                bl.Dispose();
                var page = context.Request["page"];
                this.RenderListLecture(Convert.ToInt32(page), 15);
            }
            //Table
            var add_table = context.Request["add_table"];
            if (!string.IsNullOrEmpty(add_table))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                var seri = bl.Deserialize<VQModel.eng_table>(add_table);
                // Unlike lectures, tables are saved through the recursive variant, with "parent"
                // named as the field that links a table to its parent.
                bl.InsertOrUpdateRecursive(seri, "parent");
                bl.Dispose();
                context.Response.Write("Success Full");
            }
            var view_table = context.Request["view_table"];
            if (!string.IsNullOrEmpty(view_table))
            {
                var Id = context.Request["Id"];
                this.RenderTable(Id);
            }
            var search_table = context.Request["search_table"];
            if (!string.IsNullOrEmpty(search_table))
            {
                var keyword = context.Request["keyword"];
                this.RenderSearchTable(keyword);
            }
            var list_table = context.Request["list_table"];
            if (!string.IsNullOrEmpty(list_table))
            {
                var page = context.Request["page"];
                // Table lists use a page size of 8, while lecture lists use 15.
                this.RenderListTable(Convert.ToInt32(page), 8);
            }
            //Delete Table
            var delete_table = context.Request["delete_table"];
            if (!string.IsNullOrEmpty(delete_table))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                // Deletion also goes through the recursive variant keyed on "parent".
                bl.DeleteRecursive<VQModel.eng_table>(delete_table, "parent");
                bl.Dispose();
                var page = context.Request["page"];
                this.RenderListTable(Convert.ToInt32(page), 8);
            }
            //LockUnlock Table
            var lockunlock_table = context.Request["lockunlock_table"];
            if (!string.IsNullOrEmpty(lockunlock_table))
            {
                var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
                bl.LockUnLock<VQModel.eng_table>(lockunlock_table, "active");
                bl.Dispose();
                var page = context.Request["page"];
                this.RenderListTable(Convert.ToInt32(page), 8);
            }
        }
        /// <summary>
        /// Loads one lecture as a projection and adds the option arrays its edit form needs. The
        /// lecture's table, format and question ids become the preselected values of those arrays.
        /// When no lecture matches Id, the arrays are still built, with null or empty selections.
        /// </summary>
        private void RenderLecture(Object Id)
        {
            var array_question = new List<Object>();
            Object table_id_value = null;
            Object format_value = null;
            var reval = new Dictionary<string, Object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var obj = bl.Get<VQModel.eng_lecture>(c => c.lecture_id.Equals(Id), c => new
            {
                c.lecture_id,
                c.table_id,
                c.question_id,
                c.format,
                c.code,
                c.title,
                c.description,
                c.english,
                c.vietnam,
                c.note,
                c.images,
                c.files,
                c.createdate,
                c.orderby,
                c.hit,
                c.ishot,
                c.isspecial,
                c.ishome,
                c.active
            });
            if (obj != null)
            {
                reval.Add("lecture", obj);
                table_id_value = bl.GetValue(obj, "table_id");
                format_value = bl.GetValue(obj, "format");
                // The stored question string is split and empty pieces are dropped, so "3,,7"
                // becomes ["3","","7"], then ["3","7"], and finally the ints 3 and 7. Any piece
                // that is not numeric would make Convert.ToInt32 throw.
                String[] question_values = bl.GetValue(obj, "question_id").ToString().Split(',');
                var list_question = question_values.Where(s => !String.IsNullOrEmpty(s)).ToArray();
                Array.ForEach(list_question, a => array_question.Add(Convert.ToInt32(a)));
            }
            // Tables are rendered with "parent" as the hierarchy field, and the lecture's table_id
            // is the selected value.
            var table = bl.RenderArray<VQModel.eng_table>("table_id", "title", "parent", new List<object>() { table_id_value });
            var question = bl.RenderArray<VQModel.eng_question>("question_id", "title", null, array_question);
            var format = bl.RenderArray<VQModel.eng_format>("format", "title", null, new List<Object>() { format_value });
            reval.Add("format", format);
            reval.Add("table", table);
            reval.Add("question", question);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        /// <summary>
        /// Pages all lectures in memory; AsEnumerable means counting, sorting and paging run on the
        /// loaded rows rather than in the database.
        /// </summary>
        private void RenderListLecture(int? curentPage, int? pageSize)
        {
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var data = bl.List<VQModel.eng_lecture>().AsEnumerable();
            var recordTotal = data.Count();
            // Newest ids come first. Page 2 with size 15 skips 15 rows and takes the next 15. Each
            // row carries a table path built by TreeReverse from the parent and title fields, with
            // an edit URL prefix and an arrow entity as separator. It also carries the question
            // count taken from the comma string and the extension of the attached file without its
            // dot.
            var list = data.OrderByDescending(l => l.lecture_id).Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value).Select(c => new
            {
                c.lecture_id,
                c.table_id,
                c.question_id,
                c.code,
                c.title,
                c.format,
                table = bl.TreeReverse<VQModel.eng_table>(c.table_id, "parent", "title", "/admin/english/table/edit/"," &#10137; "),
                questions = c.question_id.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).Count(),
                f_ext = Path.GetExtension(c.files ?? "").Replace(".", ""),
                c.createdate,
                c.orderby,
                c.hit,
                c.ishot,
                c.isspecial,
                c.ishome,
                c.active
            }).ToList();
            // For 31 records and size 15, 31 % 15 is 1, so the result is 31 / 15 + 1 = 3 pages;
            // for 30 records it is exactly 2. For 0 records it is 0.
            int? totalPage = (recordTotal % pageSize == 0 && pageSize != null) ? recordTotal / pageSize : recordTotal / pageSize + 1;
            reval.Add("list", list);
            reval.Add("totalPage", totalPage);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        private void RenderSearchLecture(string keyword)
        {
            // The keyword is trimmed and lowered to match the lowered titles, so the search is a
            // case-insensitive substring match. There is no paging and no totalPage: every match
            // is returned.
            keyword = keyword.Trim().ToLower();
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var data = bl.List<VQModel.eng_lecture>().AsEnumerable();
            var list = data.Where(c => c.title.ToLower().Contains(keyword)).OrderByDescending(c => c.lecture_id).Select(c => new
            {
                c.lecture_id,
                c.table_id,
                c.question_id,
                c.code,
                c.title,
                c.format,
                table = bl.TreeReverse<VQModel.eng_table>(c.table_id, "parent", "title", "/admin/english/table/edit/", " &#10137; "),
                questions = c.question_id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Count(),
                f_ext = Path.GetExtension(c.files ?? "").Replace(".", ""),
                c.createdate,
                c.orderby,
                c.hit,
                c.ishot,
                c.isspecial,
                c.ishome,
                c.active
            }).ToList();
            reval.Add("list", list);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        private void RenderSearchTable(string keyword)
        {
            keyword = keyword.Trim().ToLower();
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var data = bl.List<VQModel.eng_table>().AsEnumerable();
            // Matching tables are ordered by orderby descending, not by id. The questions count is
            // the number of lectures linked to each table.
            var list = data.Where(c => c.title.ToLower().Contains(keyword)).OrderByDescending(c => c.orderby).Select(c => new
            {
                c.table_id,
                c.course_id,
                c.parent,
                c.level,
                c.code,
                table = bl.TreeReverse<VQModel.eng_table>(c.table_id, "parent", "title", "/admin/english/table/edit/", " &#10137; "),
                courses = c.eng_course != null ? c.eng_course.title : null,
                questions = c.eng_lectures.Count(),
                c.description,
                c.images,
                c.files,
                c.orderby,
                c.hit,
                c.isspecial,
                c.ishome,
                c.active
            }).ToList();
            reval.Add("list", list);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        /// <summary>
        /// Loads one table and adds option arrays for parent, course and level, with the table's
        /// own values preselected. The parent and course stay null when the table has none, as they
        /// do when no table matches.
        /// </summary>
        private void RenderTable(Object Id)
        {
            Object parent_value = null;
            Object course_value = null;
            Object level_value = null;
            var reval = new Dictionary<string, Object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var obj = bl.Get<VQModel.eng_table>(c => c.table_id.Equals(Id), c => new
            {
                c.table_id,
                c.course_id,
                c.parent,
                c.level,
                c.code,
                c.title,
                c.description,
                c.images,
                c.files,
                c.orderby,
                c.hit,
                c.isspecial,
                c.ishome,
                c.active
            });
            if (obj != null)
            {
                reval.Add("table", obj);
                if (bl.GetValue(obj, "parent") != null)
                {
                    parent_value = bl.GetValue(obj, "parent");
                }
                if (bl.GetValue(obj, "course_id") != null)
                {
                    course_value = bl.GetValue(obj, "course_id");
                }
                level_value = bl.GetValue(obj, "level");
            }
            // The parent options come from the same table tree, keyed on "parent", so the edit
            // form can place a table under another table.
            var recursive = bl.RenderArray<VQModel.eng_table>("table_id", "title", "parent", new List<object>() { parent_value });
            var course = bl.RenderArray<VQModel.eng_course>("course_id", "title", null, new List<object>() { course_value});
            var level = bl.RenderArray<VQModel.eng_level>("level", "title", null, new List<object>() { level_value });
            reval.Add("recursive", recursive);
            reval.Add("course", course);
            reval.Add("level", level);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        /// <summary>
        /// Flattens the table tree before paging, so every page lists tables in tree order instead
        /// of flat id order.
        /// </summary>
        private void RenderListTable(int? curentPage, int? pageSize)
        {
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<VQModel.EnglishModelDataContext>();
            //Render Table list
            var list_table = new List<VQModel.eng_table>();
            // Roots are the tables with no parent, taken highest orderby first.
            var roots = bl.List<VQModel.eng_table>().AsEnumerable().OrderByDescending(t => t.orderby).Where(t => t.parent.Equals(null));
            Action<IEnumerable<VQModel.eng_table>> Recursive = null;
            // Walks the tree depth-first, adding each node and then its children, which are
            // re-queried from the full table list at every node. Roots A (children A1, A2) and B
            // give A, A1, A2, B. The Contains check keeps a table that is reached twice from
            // appearing twice.
            Recursive = (collection) =>
            {
                // An empty child collection ends that branch of the recursion.
                if (collection.Count() > 0)
                {
                    foreach (var item in collection)
                    {
                        if (!list_table.Contains(item))
                        {
                            list_table.Add(item);
                        }
                        var children = bl.List<VQModel.eng_table>().AsEnumerable().OrderByDescending(t => t.orderby).Where(t => t.parent.Equals(item.table_id));
                        Recursive(children);
                    }
                }
                return;
            };
            Recursive(roots);
            var recordTotal = list_table.Count();
            // With size 8, 17 tables give 17 % 8 = 1, so 17 / 8 + 1 = 3 pages.
            int? totalPage = (recordTotal % pageSize == 0 && pageSize != null) ? recordTotal / pageSize : recordTotal / pageSize + 1;
            // Paging runs over the flattened list, so a page can begin in the middle of a subtree;
            // each row's TreeReverse path still shows that row's full ancestry.
            var listData = list_table.Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value).Select(c => new
            {
                c.table_id,
                c.course_id,
                c.parent,
                c.level,
                c.code,
                table = bl.TreeReverse<VQModel.eng_table>(c.table_id, "parent", "title", "/admin/english/table/edit/", " &#10137; "),
                courses = c.eng_course != null ? c.eng_course.title : null,
                questions = c.eng_lectures.Count(),
                c.description,
                c.images,
                c.files,
                c.orderby,
                c.hit,
                c.isspecial,
                c.ishome,
                c.active
            }).ToList();
            reval.Add("list", listData);
            reval.Add("totalPage", totalPage);
            bl.Dispose();
            bl.RenderWrite(reval);
        }
        /// <summary>
        /// Returning false tells ASP.NET not to keep this handler instance for other requests.
        /// </summary>
        public bool IsReusable { get { return false; } }

        /// <summary>
        /// Returning this makes the class both the route handler and the HTTP handler that serves
        /// the routed request.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
