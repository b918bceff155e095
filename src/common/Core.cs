/*
 * Renders the active category tree as HTML links and writes objects to the current response as
 * JSON. ListRecursiveCategory walks down from the root categories (parent 0) and emits nested
 * lists. TreeReverceCategory walks up from one category through its parents and emits a
 * breadcrumb. Each of the two creates its own UILayer, builds its output in a local string, and
 * disposes the layer before returning. When type is given, every level is limited to categories
 * whose options equal it.
 */
using System;
using System.Web.Script.Serialization;
using System.Web;
using VQData;
using VQModel;
using System.Linq;
using System.Collections.Generic;
namespace BRARALOR.common
{
    public class Core
    {
        #region Category
        public static string ListRecursiveCategory(object type, int? deep, string css)
        {
            var html = string.Empty;
            var stype = string.IsNullOrEmpty(css) ? string.Empty : " class=" + css;
            var ui = new VQData.UILayer<VQModel.CoreModelDataContext>();
            // Get root categories
            var data = ui.List<core_category>().Where(c => c.parent.Equals(0) && c.active.Equals(true));
            if (type != null) {
                data = data.Where(c => c.options.Equals(type));
            }
            // Declare the lambda function Recursive
            Action<IQueryable<core_category>> Recursive = null;
           //Start the Recursive function
            var i = 0;
            Recursive = (t) => {
                    // Count() runs before enumeration, so a category with no active children adds
                    // no empty ul.
                    if (t.Count() > 0) {
                        html += "<ul " + stype + ">";
                        foreach (var item in t) {
                            // A null deep means no limit; otherwise the level whose depth equals
                            // deep writes no items, so deep = 2 writes the roots and their
                            // children only.
                            if (deep.HasValue && deep.Equals(i)) {
                                break;
                            }

                            html += "<li><a href=" + item.category_id + ">" + HttpUtility.HtmlEncode(item.title) + "</a>";
                            var list = ui.List<core_category>().Where(o => o.parent.Equals(item.category_id) && o.active.Equals(true));
                            if (type != null) {
                                list = list.Where(c => c.options.Equals(type));
                            }
                            // i holds the depth of the list being written: 0 for roots, raised
                            // before recursing into children and lowered after, so siblings share
                            // one depth.
                            i++;
                            Recursive(list);
                            i--;
                            html += "</li>";
                        }
                        html += "</ul>";
                    }
                };
            Recursive(data);
            // The queries are enumerated inside Recursive, so the layer is disposed only after the
            // whole tree is written.
            ui.Dispose();
            return html;
        }

        public static string TreeReverceCategory(object type, object Id, string url, string prefix, string css)
        {
            var html = string.Empty;
            var stype = string.IsNullOrEmpty(css) ? string.Empty : "class=" + css;
            var ui = new VQData.UILayer<VQModel.CoreModelDataContext>();
            // dic collects the chain from the starting category up to the top, child first; the
            // key check keeps any category from being added twice.
            var dic = new Dictionary<object, object>();
            var dicFix = new Dictionary<object, object>();
            Action<core_category> Recursive = null;
            // Recursion ends when Get returns null, meaning no active parent with that id passes
            // the filters.
            Recursive = (core_category o) =>
            {
                if (o != null)
                {
                    var Key = o.category_id;
                    var Title = o.title;
                    var parentValue = o.parent;
                    if (!dic.Keys.Contains(Key))
                    {
                        dic.Add(Key, Title);
                    }
                    var parentCategory = new core_category();
                    if (type != null)
                    {
                        parentCategory = ui.Get<core_category>(c => c.category_id.Equals(parentValue) && c.active.Equals(true) && c.options.Equals(type));
                    }
                    else {
                        parentCategory = ui.Get<core_category>(c => c.category_id.Equals(parentValue) && c.active.Equals(true));
                    }
                    Recursive(parentCategory);
                }

            };
            //Now fill the dictionary with all the stuff.
            var category = new core_category();
            // A start id that is missing, inactive or of another type leaves dic empty, and the
            // method returns an empty string.
            if (type != null)
            {
                category = ui.Get<core_category>(c => c.category_id.Equals(Id) && c.active.Equals(true) && c.options.Equals(type));
            }
            else
            {
                category = ui.Get<core_category>(c => c.category_id.Equals(Id) && c.active.Equals(true));
            }
            if (category != null) {
                Recursive(category);
            }
            //Then flip it around.
            foreach (var keyValue in dic.Reverse())
            {
                dicFix.Add(keyValue.Key, keyValue.Value);
            }
            //Render HTML
            foreach (var keyValue in dicFix)
            {
                // Only the last link omits prefix, so with url "/c/" and prefix " > " the output
                // is three links to /c/1, /c/5 and /c/9 joined by " > ".
                if (keyValue.Equals(dicFix.Last()))
                {
                    html = html + "<a href=" + url + keyValue.Key + " " + stype + ">" + HttpUtility.HtmlEncode(keyValue.Value) + "</a>";
                }
                else
                {
                    html = html + "<a href=" + url + keyValue.Key + " " + stype + ">" + HttpUtility.HtmlEncode(keyValue.Value) + "</a>" + prefix;
                }
            }
            ui.Dispose();
            return html;
        }
        #endregion

        #region Utils

        /// <summary>
        /// The response is not ended, so anything the caller writes afterwards follows the JSON.
        /// </summary>
        public static void RenderWrite(object obj) {
            var ctx = HttpContext.Current;
            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            ctx.Response.ContentType = "application/json";
            ctx.Response.Write(json);
        }
        #endregion
    }
}
