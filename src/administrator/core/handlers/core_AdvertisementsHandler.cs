/*
 * Runs administrator actions on advertisement records. It checks five request keys in turn: add,
 * view, list, delete and lock/unlock. Each action opens its own BusinessLayer over
 * CoreModelDataContext, makes its call and disposes it. View and list build a dictionary that is
 * handed to RenderWrite. The checks are independent ifs, so a request carrying several keys runs
 * each matching action in this order, with all output going to the same response. Delete and
 * lock/unlock write the full list again afterwards.
 */
using System;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using VQData;
using VQModel;
namespace BRARALOR.administrator.core.handlers
{
    public class core_AdvertisementsHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The value of add_advertisement is itself the payload passed to InsertOrUpdate.
            // HttpRequest's indexer looks the key up across query string, form, cookies and server
            // variables, and returns null when it is absent.
            string hdAdd = context.Request["add_advertisement"];
            if (!String.IsNullOrEmpty(hdAdd))
            {
                BusinessLayer<CoreModelDataContext> ent = new BusinessLayer<CoreModelDataContext>();
                ent.InsertOrUpdate<core_advertisement>(hdAdd);
                ent.Dispose();
                context.Response.Write("Thực thi thành công !");
            }
            string hdView = context.Request["view_advertisement"];
            if (!String.IsNullOrEmpty(hdView))
            {

                // view_advertisement only acts as a switch here, and the record key comes from the
                // separate Id entry. A missing Id reaches RenderAdvertisement as null.
                object Id = context.Request["Id"];
                RenderAdvertisement(Id);
            }
            string hdList = context.Request["list_advertisement"];
            if (!String.IsNullOrEmpty(hdList))
            {

                RenderListAdvertisement();
            }
            string hdDelete = context.Request["delete_advertisement"];
            if (!String.IsNullOrEmpty(hdDelete))
            {

                BusinessLayer<CoreModelDataContext> ent = new BusinessLayer<CoreModelDataContext>();
                ent.Delete<core_advertisement>(hdDelete);
                ent.Dispose();
                RenderListAdvertisement();
            }
            string hdLockUnLock = context.Request["lockunlock_advertisement"];
            if (!String.IsNullOrEmpty(hdLockUnLock))
            {

                BusinessLayer<CoreModelDataContext> ent = new BusinessLayer<CoreModelDataContext>();
                // The key's own value is passed as the target, with "active" naming the field to
                // toggle.
                ent.LockUnLock<core_advertisement>(hdLockUnLock, "active");
                ent.Dispose();
                RenderListAdvertisement();
            }
        }

        private void RenderAdvertisement(object Id)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> ent = new BusinessLayer<CoreModelDataContext>();
            object advertisement = ent.Get<core_advertisement>(p => p.advertisement_id.Equals(Id), p => new { p.advertisement_id, p.title,p.url,p.images, p.width, p.height, p.embed, p.options, p.createdate, p.enddate, p.orderby, p.hit, p.isspecial, p.ishome, p.active });
            // When Get returns null, the dictionary stays empty and is still rendered, just
            // without an "advertisement" entry.
            if (advertisement != null)
            { d.Add("advertisement", advertisement); }
            ent.Dispose();
            ent.RenderWrite(d);
        }
        private void RenderListAdvertisement()
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> ent = new BusinessLayer<CoreModelDataContext>();
            // Skip and take stay null, so no paging values are supplied to List.
            int? skip = null, take = null;
            IList<object> advertisement_list = ent.List<core_advertisement>(skip, take, null, null, p => new { p.advertisement_id, p.title,p.url,p.images, p.width, p.height, p.embed, p.options, p.createdate, p.enddate, p.orderby, p.hit, p.isspecial, p.ishome, p.active });
            d.Add("list", advertisement_list);
            ent.Dispose();
            ent.RenderWrite(d);
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // Routing receives this same instance, and IsReusable returning false tells ASP.NET
            // not to reuse it across requests.
            return this;
        }

        public bool IsReusable
        {
            get { return false; }
        }

    }
}
