/*
 * Handles admin AJAX requests for news items. Each request key selects an action: save, view one,
 * search, list a page, delete, or lock/unlock. Every action opens its own BusinessLayer over
 * CoreModelDataContext and disposes it. The read actions and the ones that modify data then write
 * a dictionary of results back through RenderWrite. The category, tag and relation id arrays are
 * stored as comma-joined strings on save, and RenderNews splits them back into integer lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using VQModel;
using VQData;
using System.Web;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Handles administration requests for news
    /// </summary>
    public class core_NewsHandler : IHttpHandler, IRouteHandler
    {
        #region Process Of Handler

        /// <summary>
        /// Process Request
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            // The checks below are independent ifs, not else-ifs, so a request carrying several
            // keys runs every matching branch in this order: add, view, search, list, delete,
            // lockunlock.
            string add = context.Request["add_news"];
            if (!string.IsNullOrEmpty(add))
            {
                BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();
                // The add_news value is deserialized straight into a core_new, so the client sends
                // the entity fields plus the category_array, tag_array and relation_array id
                // arrays.
                core_new news = businessLayer.Deserialize<core_new>(add);

                // Each id array is flattened to a comma list for storage, e.g. [3,7] becomes
                // "3,7". A missing array becomes an empty string rather than null, which
                // RenderNews later splits into no ids.
                if (news.category_array != null)
                    news.category = string.Join<int>(",", news.category_array);
                else
                    news.category = string.Empty;

                if (news.tag_array != null)
                    news.tag = string.Join<int>(",", news.tag_array);
                else
                    news.tag = string.Empty;

                if (news.relation_array != null)
                    news.relation = string.Join<int>(",", news.relation_array);
                else
                    news.relation = string.Empty;

                // The same call serves both create and edit; this branch does not decide between
                // them.
                businessLayer.InsertOrUpdate(news);
                businessLayer.Dispose();

                // Only this branch answers with plain text; the other branches answer through
                // RenderWrite.
                context.Response.Write("Success");
            }

            string view = context.Request["view_news"];
            if (!string.IsNullOrEmpty(view))
            {
                // The Id is passed on as a string and compared inside RenderNews with Equals
                // against news_id.
                string Id = context.Request["Id"];
                RenderNews(Id);
            }

            string search = context.Request["search_news"];
            if (!string.IsNullOrEmpty(search))
            {
                string keyword = context.Request["keyword"];
                RenderSearchNews(keyword);
            }

            string list = context.Request["list_news"];
            if (!string.IsNullOrEmpty(list))
            {
                string page = context.Request["page"];
                // The list page size is fixed at 8 here and in the delete and lockunlock branches,
                // so totalPage stays consistent across them.
                RenderListNews(Convert.ToInt32(page), 8);
            }

            string delete = context.Request["delete_news"];
            if (!string.IsNullOrEmpty(delete))
            {
                BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();
                // The delete_news value itself is the key handed to Delete; after deleting, the
                // current page is re-rendered so the client receives a refreshed list.
                businessLayer.Delete<core_new>(delete);
                businessLayer.Dispose();

                string page = context.Request["page"];
                RenderListNews(Convert.ToInt32(page), 8);
            }

            string lockunlock = context.Request["lockunlock_news"];
            if (!string.IsNullOrEmpty(lockunlock))
            {
                BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();
                // The lockunlock_news value is the key, and "active" names the column that
                // LockUnLock acts on; the page is then re-rendered as after a delete.
                businessLayer.LockUnLock<core_new>(lockunlock, "active");
                businessLayer.Dispose();

                string page = context.Request["page"];
                RenderListNews(Convert.ToInt32(page), 8);
            }
        }

        #endregion

        #region Render News

        /// <summary>
        /// Builds the edit form data for one news item: the item itself, a category list selected
        /// by its main category_id, and checkbox lists selected by its parsed category and tag ids.
        /// </summary>
        private void RenderNews(object Id)
        {
            // These stay null and empty when no row matches, so the three RenderArray calls below
            // still run and return lists with nothing selected.
            object category_id = null;
            IList<object> array_category = new List<object>();

            List<object> array_tag = new List<object>();

            Dictionary<string, object> result = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();

            // Get takes a filter on news_id and a projection, so the result is an anonymous object
            // whose fields are then read back by name through GetValue.
            object news = businessLayer.Get<core_new>(a => a.news_id.Equals(Id), a =>
                new
                {
                    a.news_id,
                    a.category_id,
                    a.category,
                    a.tag,
                    a.title,
                    a.description,
                    a.contents,
                    a.author,
                    a.metakeyword,
                    a.metadescription,
                    a.images,
                    a.files,
                    a.createdate,
                    a.publishdate,
                    a.options,
                    a.relation,
                    a.hit,
                    a.orderby,
                    a.ishot,
                    a.isspecial,
                    a.ishome,
                    a.active
                });
            if (news != null)
            {
                result.Add("news", news);
                category_id = businessLayer.GetValue(news, "category_id");
                string[] category_position = businessLayer.GetValue(news, "category").ToString().Split(',');
                // Empty pieces are dropped before conversion, so "" gives no ids and "3,7," gives
                // [3,7] instead of failing on Convert.ToInt32("").
                string[] category_array = category_position.Where(s => !string.IsNullOrEmpty(s)).ToArray();
                Array.ForEach<string>(category_array, a => array_category.Add(Convert.ToInt32(a)));

                string[] tag_position = businessLayer.GetValue(news, "tag").ToString().Split(',');
                string[] tag_array = tag_position.Where(s => !string.IsNullOrEmpty(s)).ToArray();
                Array.ForEach<string>(tag_array, a => array_tag.Add(Convert.ToInt32(a)));
            }

            // The category list passes the single category_id as its selection list, while
            // category_checkbox passes every id parsed from the comma list. All three lists are
            // limited to rows whose options equals "news".
            IList<object> category = businessLayer.RenderArray<core_category>("category_id", "title", "parent", new List<object> { category_id }, c => c.options.Equals("news"));
            IList<object> tag_checkbox = businessLayer.RenderArray<core_tag>("tag_id", "keyword", null, array_tag, t => t.options.Equals("news"));
            IList<object> category_checkbox = businessLayer.RenderArray<core_category>("category_id", "title", "parent", array_category, c => c.options.Equals("news"));
            result.Add("category", category);
            result.Add("category_checkbox", category_checkbox);
            result.Add("tag_checkbox", tag_checkbox);

            // Dispose runs before RenderWrite, so the result dictionary must already hold
            // everything to be written.
            businessLayer.Dispose();

            businessLayer.RenderWrite(result);
        }

        #endregion

        #region Render List News

        /// <summary>
        /// Renders one page of news
        /// </summary>
        /// <param name="curentPage"></param>
        /// <param name="pageSize"></param>
        private void RenderListNews(int? curentPage, int? pageSize)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();

            IQueryable<core_new> linkQueryAll = businessLayer.List<core_new>();
            // The total is counted over all news before paging, for totalPage below.
            int? totalNews = linkQueryAll.Count();

            // Newest ids come first. For example, page 3 with size 8 skips 16 rows and takes rows
            // 17 to 24.
            IQueryable<core_new> linkQuery = linkQueryAll.OrderByDescending(c => c.news_id).Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value);
            // ToList runs the query here, so the list no longer depends on the data context
            // disposed below.
            IList<object> list = (from c in linkQuery
                                  select new
                                  {
                                      c.news_id,
                                      c.category_id,
                                      c.category,
                                      c.tag,
                                      c.title,
                                      c.description,
                                      c.contents,
                                      c.author,
                                      c.metakeyword,
                                      c.metadescription,
                                      c.images,
                                      c.files,
                                      c.createdate,
                                      c.publishdate,
                                      c.options,
                                      c.relation,
                                      c.hit,
                                      c.@orderby,
                                      c.ishot,
                                      c.isspecial,
                                      c.ishome,
                                      c.active
                                  }).ToList<object>();

            // Rounds up. For example, 17 news with size 8 gives 17/8 = 2 plus 1 = 3 pages, 16 news
            // gives exactly 2, and 0 news gives 0.
            int? totalPage = totalNews % pageSize == 0 ? totalNews / pageSize : (totalNews / pageSize) + 1;
            result.Add("list", list);
            result.Add("totalPage", totalPage);

            businessLayer.Dispose();

            businessLayer.RenderWrite(result);
        }

        #endregion

        #region Render Search

        private void RenderSearchNews(string keyword)
        {
            // Both sides are lowercased, so the title match ignores case. Surrounding spaces in
            // the keyword are removed, but spaces inside it still count.
            keyword = keyword.Trim().ToLower();
            Dictionary<string, object> result = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();

            IQueryable<core_new> linkQueryAll = businessLayer.List<core_new>();
            // This is a substring match on title only; description and contents are not searched.
            IQueryable<core_new> linkQuery = linkQueryAll.Where(a => a.title.ToLower().Contains(keyword));
            IList<object> list = (from c in linkQuery
                                  select new
                                  {
                                      c.news_id,
                                      c.category_id,
                                      c.category,
                                      c.tag,
                                      c.title,
                                      c.description,
                                      c.contents,
                                      c.author,
                                      c.metakeyword,
                                      c.metadescription,
                                      c.images,
                                      c.files,
                                      c.createdate,
                                      c.publishdate,
                                      c.options,
                                      c.relation,
                                      c.hit,
                                      c.@orderby,
                                      c.ishot,
                                      c.isspecial,
                                      c.ishome,
                                      c.active
                                  }).ToList<object>();

            // Search results are unpaged and unordered, and no totalPage is sent, unlike
            // RenderListNews.
            result.Add("list", list);

            businessLayer.Dispose();

            businessLayer.RenderWrite(result);
        }

        #endregion

        #region Get Route

        /// <summary>
        /// As the route handler, this instance returns itself, so the route object is also the
        /// handler that serves the request.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext RequestContext)
        {
            return this;
        }

        public bool IsReusable
        {
            // Returning false tells ASP.NET not to reuse this handler instance for other requests.
            get { return false; }
        }

        #endregion
    }
}
