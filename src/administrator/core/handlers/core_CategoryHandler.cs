/*
 * Serves the admin category page. One request may carry several form fields. Each of add_category,
 * view_category, list_category, delete_category and lockunlock_category that is present and not
 * empty runs its own step, in that order. Every step opens its own BusinessLayer over
 * CoreModelDataContext and disposes it, so nothing is shared between steps. Add, delete and lock
 * pass BusinessLayer the name of the parent column. Delete and lock answer with the refreshed list
 * so the page can redraw it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;
using BRARALOR.common;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Categories (core_category), a tree on the column parent.
    /// </summary>
    public class core_CategoryHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The checks are separate ifs, not else-ifs. An add posted together with list_category
            // writes Success and then the list into the same response.
            var add_category = context.Request["add_category"];
            if (!string.IsNullOrEmpty(add_category))
            {
                var bl = new BusinessLayer<CoreModelDataContext>();
                // Deserialize builds a core_category from the posted JSON. The tests use this same
                // call both to add a new category and, with category_id set, to save an existing
                // one.
                bl.InsertOrUpdateRecursive(bl.Deserialize<core_category>(add_category), "parent");
                bl.Dispose();
                context.Response.Write("Success");
            }

            var view_category = context.Request["view_category"];
            if (!string.IsNullOrEmpty(view_category))
            {
                this.RenderCategory(context.Request["Id"]);
            }

            var list_category = context.Request["list_category"];
            if (!string.IsNullOrEmpty(list_category))
            {
                this.RenderListCategory();
            }

            var delete_category = context.Request["delete_category"];
            if (!string.IsNullOrEmpty(delete_category))
            {
                var bl = new BusinessLayer<CoreModelDataContext>();
                // The posted value is the key as text. The tests expect the children of a deleted
                // category to leave the list with it.
                bl.DeleteRecursive<core_category>(delete_category, "parent");
                bl.Dispose();
                this.RenderListCategory();
            }

            var lockunlock_category = context.Request["lockunlock_category"];
            if (!string.IsNullOrEmpty(lockunlock_category))
            {
                var bl = new BusinessLayer<CoreModelDataContext>();
                // active is the column that is switched; the tests see it go from true to false in
                // the list written next.
                bl.LockUnLock<core_category>(lockunlock_category, "active");
                bl.Dispose();
                this.RenderListCategory();
            }
        }

        private void RenderCategory(object Id)
        {
            object parent_value = null;
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<CoreModelDataContext>();
            // Only these columns are read, and this projection, not the entity, is what goes out
            // under category.
            var obj = bl.Get<core_category>(c => c.category_id.Equals(Id), c => new
            {
                c.category_id,
                c.parent,
                c.title,
                c.options,
                c.metakeyword,
                c.metadescription,
                c.orderby,
                c.ismenu,
                c.ishome,
                c.active
            });
            if (obj != null)
            {
                reval.Add("category", obj);
                // parent is read from the projection by name, since its anonymous type cannot be
                // named here.
                parent_value = bl.GetValue(obj, "parent");
            }
            // recursive is written even when no row matched; the tree is then built with null as
            // the selected parent.
            reval.Add("recursive", bl.RenderArray<core_category>("category_id", "title", "parent", new List<object>() { parent_value }));
            bl.Dispose();
            bl.RenderWrite(reval);
        }

        private void RenderListCategory()
        {
            var reval = new Dictionary<string, object>();
            var bl = new BusinessLayer<CoreModelDataContext>();
            // Sorting by options, then orderby, runs in the query. AsEnumerable moves the rest
            // into memory, so Core.TreeReverceCategory, plain C#, can build each row's linked path
            // with one call per row.
            var list = bl.List<core_category>().OrderBy(c => c.options).ThenBy(c => c.orderby).AsEnumerable().Select(c => new
            {
                c.category_id,
                c.parent,
                c.title,
                tree = Core.TreeReverceCategory(null, c.category_id, "/admin/category/edit/", " &#10137; ", null),
                c.options,
                c.orderby,
                c.ismenu,
                c.ishome,
                c.active
            }).ToList();
            reval.Add("list", list);
            bl.Dispose();
            bl.RenderWrite(reval);
        }

        public bool IsReusable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns this same object, which has no fields, so nothing carries over from one request
        /// to the next.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
