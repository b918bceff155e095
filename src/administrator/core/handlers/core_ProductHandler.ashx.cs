/*
 * Handles AJAX requests for managing products over HTTP and routing, choosing the work from which
 * request keys are present. Each key is checked on its own in a fixed order (add, view, search,
 * list, delete, lock/unlock), so a request carrying several keys runs several branches and writes
 * all their output to one response. Every branch opens its own BusinessLayer over
 * CoreModelDataContext and disposes it when done. The read paths build a dictionary of named
 * values and pass it to RenderWrite. Delete and lock/unlock end by re-rendering a list page, so
 * the client gets a refreshed list in the same response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using VQData;
using VQModel;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Summary description for core_ProductHandler
    /// </summary>
    public class core_ProductHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>
        /// Entry point for every request; branches are independent ifs, not else-ifs, so their
        /// order is the order in which output is written.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            //add core Product
            string add = context.Request["add_product"];
            // The add_product value is a serialized core_product; the same call serves create and
            // edit because it goes through InsertOrUpdate.
            if (!string.IsNullOrEmpty(add))
            {
                BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
                core_product core_product = core.Deserialize<core_product>(add);
                //assign category
                if (core_product.category_array != null)
                {
                    // Flattens the posted array into a comma list, e.g. [2, 5] becomes "2,5";
                    // RenderProduct later splits this format back into integers.
                    core_product.category = string.Join(",", core_product.category_array);
                }
                else
                {
                    // A missing array is stored as an empty string rather than null, so later
                    // ToString and Split calls on this field have a value to work on.
                    core_product.category = string.Empty;
                }
                //assign tag
                if (core_product.tag_array != null)
                {
                    core_product.tag = string.Join(",", core_product.tag_array);
                }
                else
                {
                    core_product.tag = string.Empty;
                }
                //assign relation
                if (core_product.relation_array != null)
                {
                    core_product.relation = string.Join(",", core_product.relation_array);
                }
                else
                {
                    core_product.relation = string.Empty;
                }

                // The joined category, tag and relation strings must be set before this call so
                // they are saved with the rest of the product.
                core.InsertOrUpdate(core_product);

                core.Dispose();
                context.Response.Write("Success");
            }

            //view ajax product
            string view = context.Request["view_product"];
            if (!string.IsNullOrEmpty(view))
            {
                // Id stays an object and is compared with Equals inside the query, so no numeric
                // conversion happens here.
                object Id = context.Request["Id"];
                RenderProduct(Id);
            }

            // search ajax product
            string search = context.Request["search_product"];
            if (!string.IsNullOrEmpty(search))
            {
                string keyword = context.Request["keyword"];
                RenderSearchProduct(keyword);
            }

            //list ajax product
            string list = context.Request["list_product"];
            if (!string.IsNullOrEmpty(list))
            {
                string page = context.Request["page"];
                // Lists use a fixed page size of 8; Convert.ToInt32 turns a missing page value
                // into 0.
                RenderListProduct(Convert.ToInt32(page), 8);
            }

            //delete ajax product
            string delete = context.Request["delete_product"];
            if (!string.IsNullOrEmpty(delete))
            {

                BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
                // The delete_product value itself is the key passed to Delete.
                core.Delete<core_product>(delete);
                core.Dispose();

                string page = context.Request["page"];
                // Re-renders the page the client was on, so the response reflects the deletion.
                RenderListProduct(Convert.ToInt32(page), 8);
            }

            //lockunlock ajax product
            string lockunlock = context.Request["lockunlock_product"];
            if (!string.IsNullOrEmpty(lockunlock))
            {
                BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
                // Passes the column name "active" along with the key taken from the request.
                core.LockUnLock<core_product>(lockunlock, "active");
                core.Dispose();

                string page = context.Request["page"];
                RenderListProduct(Convert.ToInt32(page), 8);
            }
        }

        /// <summary>
        /// Loads one product plus the category and tag option lists the edit form needs, marking
        /// the product's current selections. If no product matches, category_id stays null and both
        /// selection lists stay empty, so the option lists render with nothing selected.
        /// </summary>
        private void RenderProduct(object Id)
        {
            //init
            object category_id = null;
            IList<object> array_category = new List<object>();
            List<object> array_tag = new List<object>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
            //data render
            object product = core.Get<core_product>(
                a => a.product_id.Equals(Id),
                a => new
                {
                    a.product_id,
                    a.category_id,
                    a.category,
                    a.tag,
                    a.title,
                    a.description,
                    a.contents,
                    a.images,
                    a.prices,
                    a.discounts,
                    a.createdate,
                    a.publishdate,
                    a.options,
                    a.relation,
                    a.metadescription,
                    a.metakeyword,
                    a.hit,
                    a.orderby,
                    a.ishome,
                    a.ishot,
                    a.isspecial,
                    a.active
                });
            if (product != null)
            {
                parameters.Add("product", product);
                // The projected product is an anonymous type, so its fields are read by name
                // through GetValue.
                category_id = core.GetValue(product, "category_id");
                string[] array_category_ = core.GetValue(product, "category").ToString().Split(',');
                // Drops empty entries left by Split: "3,,7" splits into "3", "", "7" and becomes 3
                // and 7, while an empty field splits into one "" and yields nothing.
                string[] category_array = array_category_.Where(s => !String.IsNullOrEmpty(s)).ToArray();
                Array.ForEach(category_array, a =>
                {
                    // Each entry must parse as an integer; the selected ids are boxed into the
                    // object list RenderArray receives.
                    array_category.Add(Convert.ToInt32(a));
                });
                string[] array_tag_ = core.GetValue(product, "tag").ToString().Split(',');
                string[] tag_array = array_tag_.Where(s => !String.IsNullOrEmpty(s)).ToArray();
                Array.ForEach(tag_array, a =>
                {
                    array_tag.Add(Convert.ToInt32(a));
                });
            }
            //parameter data
            IList<object> category = core.RenderArray<core_category>(
                "category_id",
                "title",
                "parent",
                new List<object>() { category_id },
                c => c.options.Equals("product"));

            // Tags have no parent column, so null is passed where categories pass "parent".
            IList<object> tag_checkbox = core.RenderArray<core_tag>(
                "tag_id",
                "keyword",
                null,
                array_tag,
                t => t.options.Equals("product"));

            // Same category source as the single-choice list above, but with every category from
            // the product's comma list marked.
            IList<object> category_checkbox = core.RenderArray<core_category>(
                "category_id",
                "title",
                "parent",
                array_category,
                c => c.options.Equals("product"));


           
            parameters.Add("category", category);
            parameters.Add("category_checkbox", category_checkbox);//checkbox category
            parameters.Add("tag_checkbox", tag_checkbox);//checkbox tag

            // The data has already been materialized into lists, so disposing before writing
            // leaves nothing that still needs the context.
            core.Dispose();
            core.RenderWrite(parameters);
        }

        /// <summary>
        /// Returns one page of products and the page count; both parameters are nullable but are
        /// read with .Value, so callers must supply them.
        /// </summary>
        private void RenderListProduct(int? curentPage, int? pageSize)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
            //data render
            var query = core.List<core_product>();

            int? totalRecord = query.Count();
            // Pages are 1-based: page 3 with size 8 skips 16 rows and takes rows 17 to 24.
            var take = query.Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value);
            // ToList runs the query now, before the context is disposed below.
            IList<object> list = take.Select(a => new
            {
                a.product_id,
                a.category_id,
                a.category,
                a.tag,
                a.title,
                a.description,
                a.contents,
                a.images,
                a.prices,
                a.discounts,
                a.createdate,
                a.publishdate,
                a.options,
                a.relation,
                a.metadescription,
                a.metakeyword,
                a.hit,
                a.orderby,
                a.ishome,
                a.ishot,
                a.isspecial,
                a.active
            }).ToList<object>();

            // Rounds the page count up: 17 records at 8 per page gives 17 / 8 + 1 = 3, 16 records
            // gives exactly 2, and 0 records gives 0.
            int? totalPage = (totalRecord % pageSize == 0) ? totalRecord / pageSize : (totalRecord / pageSize) + 1;

            parameters.Add("list", list);
            parameters.Add("totalPage", totalPage);

            core.Dispose();
            core.RenderWrite(parameters);
        }

        /// <summary>
        /// Returns every product whose title contains the keyword, with no paging and no page
        /// count.
        /// </summary>
        private void RenderSearchProduct(string keyword)
        {
            // Lower-casing both the keyword and the title makes the match case-insensitive; for
            // example "Shoe " becomes "shoe" and matches "Red SHOES".
            keyword = keyword.Trim().ToLower();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> core = new BusinessLayer<CoreModelDataContext>();
            //data render
            var q = core.List<core_product>();
            var query = q.Where(a => a.title.ToLower().Contains(keyword));
            IList<object> list = query.Select(a => new
            {
                a.product_id,
                a.category_id,
                a.category,
                a.tag,
                a.title,
                a.description,
                a.contents,
                a.images,
                a.prices,
                a.discounts,
                a.createdate,
                a.publishdate,
                a.options,
                a.relation,
                a.metadescription,
                a.metakeyword,
                a.hit,
                a.orderby,
                a.ishome,
                a.ishot,
                a.isspecial,
                a.active
            }).ToList<object>();

            parameters.Add("list", list);

            core.Dispose();
            core.RenderWrite(parameters);
        }



        /// <summary>
        /// Route registration gets this same instance back as the handler for the matched request.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext RequestContext)
        {
            return this;
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse an instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
