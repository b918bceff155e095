/*
 * Serves the introduction admin screens over HTTP by reading flags from the request and running
 * the matching action against core_introduction records through a BusinessLayer over
 * CoreModelDataContext. Each action checks its own flag separately, so one request carrying
 * several flags runs them all in source order: insert, view, list, search, delete, lock/unlock.
 * Every action and render method creates its own BusinessLayer and disposes it when finished. The
 * render methods build a string-keyed dictionary and hand it to RenderWrite. Delete and
 * lock/unlock re-render the current list page so the caller receives the refreshed list after the
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Dynamic;

using VQData;
using VQModel;

namespace BRARALOR.administrator.core.handlers
{
    public class core_IntroductionHandler : IHttpHandler, System.Web.Routing.IRouteHandler
    {

        /// <summary>
        /// Runs per request; the handler keeps no fields, so everything comes from context.Request.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {


            //---------------------------------- actions

            #region insert_introduction

            string add_introduction = context.Request["add_introduction"];
            if (!string.IsNullOrEmpty(add_introduction))
            {
                var businessLayer = new BusinessLayer<CoreModelDataContext>();
                // The flag's value itself is the payload handed to InsertOrUpdate, not just a
                // switch.
                businessLayer.InsertOrUpdate<core_introduction>(add_introduction);
                businessLayer.Dispose();
                // Only a fixed success text is returned here, with no record data.
                context.Response.Write("Thực thi thành công !");
            }

            #endregion

            #region view_introduction

            string view_introduction = context.Request["view_introduction"];
            if(!string.IsNullOrEmpty(view_introduction)){
                string Id= context.Request["Id"];
                // The raw Id string is matched against introduction_id with Equals inside
                // RenderIntroduction.
                RenderIntroduction(Id);
            }

            #endregion           

            #region list_introduction

            string list_introduction = context.Request["list_introduction"];
            if (!string.IsNullOrEmpty(list_introduction))
            {
                string page= context.Request["page"];
                // The page is 1-based, with a fixed page size of 8; a non-numeric page value makes
                // Convert.ToInt32 throw FormatException.
                RenderListIntroduction(Convert.ToInt32(page), 8);
            }

            #endregion

            #region search_introduction

            string search_introduction = context.Request["search_introduction"];
            if (!string.IsNullOrEmpty(search_introduction))
            {
                string keyword = context.Request["keyword"];
                RenderSearchIntroduction(keyword);
            }

            #endregion

            #region delete_introduction

            string delete_introduction = context.Request["delete_introduction"];
            if (!string.IsNullOrEmpty(delete_introduction))
            {
                var businessLayer = new BusinessLayer<CoreModelDataContext>();
                // As with insert, the flag's value is what Delete receives to identify the record.
                businessLayer.Delete<core_introduction>(delete_introduction);
                var page= context.Request["page"];
                // The list is re-rendered for the same page the client was viewing, after the
                // delete.
                RenderListIntroduction(Convert.ToInt32(page), 8);
                businessLayer.Dispose();

            }
           
            #endregion

            #region lockunlock_introduction

            string lockunlock_introduction = context.Request["lockunlock_introduction"];
            if (!string.IsNullOrEmpty(lockunlock_introduction))
            {
                var businessLayer = new BusinessLayer<CoreModelDataContext>();
                // "active" is passed as the name of the field that LockUnLock works on.
                businessLayer.LockUnLock<core_introduction>(lockunlock_introduction, "active");
                var page = context.Request["page"];
                RenderListIntroduction(Convert.ToInt32(page), 8);
                businessLayer.Dispose();
            }

            #endregion

        }

      

        #region actions
        private void RenderIntroduction(object Id)
        {
            // Stays null when no record matches, yet the category data below is still rendered
            // with that null inside the list.
            object category_id = null;
            var itemDictionary = new Dictionary<string, object>();


            BusinessLayer<CoreModelDataContext> businessLayer = new BusinessLayer<CoreModelDataContext>();
            // Projects only the listed columns, so the "introduction" entry carries this anonymous
            // shape rather than the entity.
            var introduction = businessLayer.Get<core_introduction>
                (
                    a => a.introduction_id.Equals(Id),
                    a => new
                    {
                        a.introduction_id,
                        a.category_id,
                        a.title,
                        a.contents,
                        a.date,
                        a.metakeyword,
                        a.metadescription,
                        a.hit,
                        a.orderby,
                        a.ishome,
                        a.active
                    }
                );

            if (introduction != null)
            {

                itemDictionary.Add("introduction", introduction);
                // GetValue reads category_id from the projected object by name, because the
                // anonymous type cannot be accessed by member here.
                if (businessLayer.GetValue(introduction, "category_id") != null)
                {
                    category_id =businessLayer.GetValue(introduction, "category_id");
                }
            }

            // Category rows are produced whether or not an introduction was found, with
            // category_id given inside the list argument.
            var categoryResult =businessLayer.RenderArray<core_category>("category_id", "title", "parent",
                new List<object>() { category_id });
            itemDictionary.Add("category", categoryResult);

            businessLayer.RenderWrite(itemDictionary);
            businessLayer.Dispose();
        }

        private void RenderListIntroduction(int? curentPage, int? pageSize)
        {
            //---------------Declaration of variable
            var itemDictionary = new Dictionary<string, object>();

            //--------------Instantiate business layer
            var businessLayer = new BusinessLayer<CoreModelDataContext>();

            //--------------query the introductions
            var listQuery = businessLayer.List<core_introduction>();

            //--------------count and page the introductions
            int? totalRow = listQuery.Count();
            // Example: page 3 with size 8 gives Skip(16).Take(8), i.e. rows 17 to 24 of the count
            // taken above.
            var queryResult = listQuery.Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value);
            

            var items = queryResult.Select(a => new
            {
                a.introduction_id,
                a.category_id,
                a.title,
                a.contents,
                a.date,
                a.metakeyword,
                a.metadescription,
                a.hit,
                a.orderby,
                a.ishome,
                a.active
            }).ToList<object>();

            // Rounds up: 17 rows with size 8 gives 17 % 8 = 1, so 17 / 8 + 1 = 3 pages; 16 rows
            // gives exactly 2; 0 rows gives 0.
            int? totalPage = (totalRow % pageSize == 0) ? (totalRow / pageSize) : (totalRow / pageSize + 1);

            itemDictionary.Add("list", items);
            itemDictionary.Add("totalPage", totalPage);
                

            businessLayer.RenderWrite(itemDictionary);
            businessLayer.Dispose();
        }

        private void RenderSearchIntroduction(string keyword)
        {
            // Lower-casing both the keyword and the title makes the match case-insensitive; a
            // keyword of only spaces trims to empty and matches every title.
            keyword = keyword.Trim().ToLower();
            var itemDictionary = new Dictionary<string, object>();
            var businessLayer = new BusinessLayer<CoreModelDataContext>();
            var listQuery = businessLayer.List<core_introduction>();

            // Unlike the list action, search is neither paged nor reports totalPage; all matches
            // go into "list".
            var queryResult = listQuery.Where(a => a.title.ToLower().Contains(keyword));

            var items = queryResult.Select(a => new
            {
                a.introduction_id,
                a.category_id,
                a.title,
                a.contents,
                a.date,
                a.metakeyword,
                a.metadescription,
                a.hit,
                a.orderby,
                a.ishome,
                a.active
            }).ToList<object>();
            
            itemDictionary.Add("list", items);
            businessLayer.RenderWrite(itemDictionary);
            businessLayer.Dispose();
        }
        #endregion



        #region baseFunction
        /// <summary>
        /// Routing gets this same instance back, so the class can be mapped through a route as well
        /// as used directly as a handler.
        /// </summary>
        public System.Web.IHttpHandler GetHttpHandler(System.Web.Routing.RequestContext RequestContext)
        {
            return this;
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to reuse the instance for later requests.
                return false;
            }
        }
        #endregion

    }
}
