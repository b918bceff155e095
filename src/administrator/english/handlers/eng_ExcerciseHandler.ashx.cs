/*
 * Handles admin requests for exercise records by checking each known request key in turn. It can
 * save a posted record, search by title, page the list, show one record with its lecture options,
 * delete, or toggle the active column. The checks are independent `if` blocks, so a request
 * carrying several keys runs every matching branch in order. Each operation creates its own
 * `BusinessLayer` and disposes it afterwards. The render helpers fill a dictionary and hand it to
 * `RenderWrite`.
 */
using System;
using System.Linq;
using System.Web;
using VQData;
using VQModel;
using System.Collections.Generic;
using System.Collections;
namespace BRARALOR.administrator.english.handlers
{
    public class eng_ExcerciseHandler : IHttpHandler, System.Web.Routing.IRouteHandler
    {
        #region PTM
        public void ProcessRequest(HttpContext context)
        {
            string form_data_add = context.Request["add_excercise"];
            if (!string.IsNullOrEmpty(form_data_add))
            {
                BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();
                // The form value is a serialized record that `BusinessLayer` turns into an entity.
                // `InsertOrUpdate` then decides whether the record is new or existing.
                eng_excercise model = BLL.Deserialize<eng_excercise>(form_data_add);
                BLL.InsertOrUpdate(model);
                BLL.Dispose();
                context.Response.Write("Success");
            }

            string form_data_search = context.Request["search_excercise"];
            if (!string.IsNullOrEmpty(form_data_search))
            {
                string keyword = context.Request["keyword"];
                RenderSearchExcercise(keyword);
            }

            string get_list = context.Request["list_excercise"];
            if (!string.IsNullOrEmpty(get_list))
            {
                string page = context.Request["page"];
                // The page size is fixed at 8. Page numbers are 1-based, because
                // `RenderListExcercise` skips `(page - 1) * 8` rows.
                RenderListExcercise(Convert.ToInt32(page), 8);
            }

            string get_view = context.Request["view_excercise"];
            if (!string.IsNullOrEmpty(get_view))
            {
                string Id = context.Request["Id"];
                RenderExcercise(Id);
            }

            string getid_delete = context.Request["delete_excercise"];
            if (!string.IsNullOrEmpty(getid_delete))
            {
                BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();
                BLL.Delete<eng_excercise>(getid_delete);
                BLL.Dispose();
                string page = context.Request["page"];
                // After the delete, the same page is rendered again so the client gets the
                // refreshed list.
                RenderListExcercise(Convert.ToInt32(page), 8);
            }

            string getid_lockunlock = context.Request["lockunlock_excercise"];
            if (!string.IsNullOrEmpty(getid_lockunlock))
            {
                BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();
                // The column name "active" is passed through to `LockUnLock` as the field to
                // change.
                BLL.LockUnLock<eng_excercise>(getid_lockunlock, "active");
                BLL.Dispose();
                string page = context.Request["page"];
                // As with delete, the current page is re-rendered so the client sees the new
                // state.
                RenderListExcercise(Convert.ToInt32(page), 8);
            }
        }
        #endregion

        #region HGD
        private void RenderExcercise(object Id)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            object def_lecture = null;

            BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();
            object row = BLL.Get<eng_excercise>(c => c.excercise_id.Equals(Id), c => new { c.excercise_id, c.lecture_id, c.title, c.description, c.question, c.answer, c.explain, c.images, c.files, c.orderby, c.active });
            if (row != null)
            {
                data.Add("excercise", row);
                // The record's `lecture_id` becomes the preselected value for the lecture list. It
                // stays null when no record matches `Id`.
                def_lecture = BLL.GetValue(row,"lecture_id");
            }
            // Lectures are listed as `lecture_id`/`title` pairs, with `def_lecture` passed as the
            // selected value.
            IList<object> lecture = BLL.RenderArray<eng_lecture>("lecture_id", "title", null, new List<object>() { def_lecture });
            data.Add("lecture", lecture);
            BLL.Dispose();

            BLL.RenderWrite(data);
        }

        private void RenderListExcercise(int? curentPage, int? pageSize)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();

            BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();

            var query = BLL.List<eng_excercise>().AsEnumerable();

            // The count is taken over all records before paging, so `totalPage` reflects the full
            // set.
            int? totalItem = query.Count();
            // Sorting by `excercise_id` descending puts the newest first. For page 2 it skips 8
            // rows and takes the next 8.
            var list = query.OrderByDescending(e => e.excercise_id).Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value).Select(c => new { c.excercise_id, c.lecture_id, lecture_title = c.eng_lecture.title, c.title, c.answer, c.orderby, c.active }).ToList();
            // This rounds up. With 17 items, 17 % 8 = 1, so the result is 17 / 8 + 1 = 3 pages.
            // With 16 items it is exactly 2.
            var totalPage = totalItem % pageSize == 0 ? (totalItem / pageSize) : (totalItem / pageSize) + 1;

            data.Add("list", list);
            data.Add("totalPage", totalPage);

            BLL.Dispose();

            BLL.RenderWrite(data);
        }

        private void RenderSearchExcercise(string keyword)
        {
            // Both the keyword and each title are lowercased, making this a case-insensitive
            // substring match. An empty keyword after trimming matches every title.
            keyword = keyword.Trim().ToLower();

            Dictionary<string, object> data = new Dictionary<string, object>();

            BusinessLayer<EnglishModelDataContext> BLL = new BusinessLayer<EnglishModelDataContext>();

            var query = BLL.List<eng_excercise>().AsEnumerable();

            // Search results are neither paged nor counted, so no `totalPage` is returned.
            var list = query.Where(c=>c.title.ToLower().Contains(keyword)).Select(c => new { c.excercise_id, c.lecture_id, lecture_title = c.eng_lecture.title, c.title, c.answer, c.orderby, c.active }).ToList();

            data.Add("list", list);

            BLL.Dispose();

            BLL.RenderWrite(data);
        }
        #endregion

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this instance for other requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public IHttpHandler GetHttpHandler(System.Web.Routing.RequestContext requestContext)
        {
            // When used as a route handler, the object returns itself, so routed requests go to
            // its `ProcessRequest`.
            return this;
        }
    }
}
