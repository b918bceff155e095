/*
 * Handles admin requests for tag records: save one from a serialized form, return one by Id, list
 * all, delete one, or toggle its "active" flag. Each request key is checked on its own, so one
 * request may run several actions. Each action opens a BusinessLayer over CoreModelDataContext,
 * uses it and disposes it. After a delete or a lock toggle, the full list is rendered again.
 * Errors are not caught here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using System.Web.Script.Serialization;
using VQData;
using VQModel;
using BRARALOR.administrator.common;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Save tổng hợp
    /// </summary>
    public class core_TagHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            //Save service
            var saveform = context.Request["add_tag"];
            if (!string.IsNullOrEmpty(saveform))
            {
                BusinessLayer<CoreModelDataContext> dl = new BusinessLayer<CoreModelDataContext>();

                //Data
                var itemtag = dl.Deserialize<core_tag>(saveform);
                // A null options value is stored as an empty string, and surrounding whitespace is
                // trimmed.
                itemtag.options = (itemtag.options ?? string.Empty).Trim();
                
                dl.InsertOrUpdate<core_tag>(itemtag);
                dl.Dispose();

                context.Response.Write("Thực thi thành công !");
            }

            //Lấy ra dữ liệu tag
            var view_tag = context.Request["view_tag"];
            if (!string.IsNullOrEmpty(view_tag))
            {
                // The Id arrives as a string and is compared to tag_id through object Equals.
                var Id = context.Request["Id"];
                this.RenderTag(Id);
            }

            //Hiển thị cho list chung
            var list_tag = context.Request["list_tag"];
            if (!string.IsNullOrEmpty(list_tag))
            {
                this.RenderListTag();
            }


            //Xóa tag
            var delete_tag = context.Request["delete_tag"];
            if (!string.IsNullOrEmpty(delete_tag))
            {
                BusinessLayer<CoreModelDataContext> dl = new BusinessLayer<CoreModelDataContext>();

                dl.Delete<core_tag>(delete_tag);
                dl.Dispose();

                this.RenderListTag();
            }

            //LockUnLock
            var lockunlock_tag = context.Request["lockunlock_tag"];
            if (!string.IsNullOrEmpty(lockunlock_tag))
            {
                var dl = new BusinessLayer<CoreModelDataContext>();
                dl.LockUnLock<core_tag>(lockunlock_tag, "active");
                dl.Dispose();

                this.RenderListTag();
            }


            
        }

        /// <summary>
        /// Render tag
        /// </summary>
        void RenderTag(object Id)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();

            var dl = new BusinessLayer<CoreModelDataContext>();

            // Only five columns are projected into an anonymous object, so the reply never carries
            // other fields of the record.
            var r = dl.Get<core_tag>(a => a.tag_id.Equals(Id), a => new { a.tag_id, a.keyword, a.options, a.hit, a.active });

            if (r != null)
            {
                // When no tag matches, the "tag" key is left out and the reply has no tag entry.
                data.Add("tag", r);
            }

            dl.Dispose();
            dl.RenderWrite(data);
        }

        /// <summary>
        /// render List
        /// </summary>
        void RenderListTag()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();

            var dl = new BusinessLayer<CoreModelDataContext>();

            // The list has the same five columns as a single tag, under the key "list".
            var list_tag = dl.List<core_tag>(a => new { a.tag_id, a.keyword, a.options, a.hit, a.active });

            data.Add("list", list_tag);

            dl.Dispose();
            dl.RenderWrite(data);
        }

        #region IRouteHandler Members

        public bool IsReusable
        {
            get { return false; }
        }

        /// <summary>
        /// The handler is its own route handler, so routing hands the same instance back for the
        /// request.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        #endregion
    }
}
