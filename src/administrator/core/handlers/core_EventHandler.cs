/*
 * Dispatches one HTTP request to event operations chosen by which query or form parameters are
 * non-empty: add/update, view one, list, delete, or lock/unlock. Each check is independent, so a
 * request carrying several parameters runs each matching branch in the order written, and the
 * outputs are appended to one response. Every branch creates its own BusinessLayer and disposes it
 * after use.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using VQModel;
using VQData;


namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// core_EventHandler 的摘要说明
    /// </summary>
    public class core_EventHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {

            // The parameter's value itself is the data given to InsertOrUpdate, not just a switch.
            string addEvent = context.Request["add_event"];
            if (!string.IsNullOrEmpty(addEvent))
            {
                var bll = new BusinessLayer<CoreModelDataContext>();
                bll.InsertOrUpdate<core_event>(addEvent);
                bll.Dispose();
                context.Response.Write("Thực thi thành công !");
            }
            string viewEvent = context.Request["view_event"];
            if (!string.IsNullOrEmpty(viewEvent))
            {
                // The branch is selected by view_event, but the record key comes from the separate
                // Id parameter.
                var Id = context.Request["Id"];
                RenderEvent(Id);
            }
            string listEvent = context.Request["list_event"];
            if (!string.IsNullOrEmpty(listEvent))
            {
                RenderListEvent();
            }
            string deleteEvent = context.Request["delete_event"];
            if (!string.IsNullOrEmpty(deleteEvent))
            {
                var bll = new BusinessLayer<CoreModelDataContext>();
                bll.Delete<core_event>(deleteEvent);
                bll.Dispose();
                // Deleting and toggling both end by rendering the full list.
                RenderListEvent();
            }
            string lockUnlockEvent = context.Request["lockunlock_event"];
            if (!string.IsNullOrEmpty(lockUnlockEvent))
            {
                var bll = new BusinessLayer<CoreModelDataContext>();
                // "active" names the field that LockUnLock works on.
                bll.LockUnLock<core_event>(lockUnlockEvent, "active");
                bll.Dispose();
                RenderListEvent();
            }
        }
        private void RenderEvent(object Id)
        {
            var dic = new Dictionary<string, object>();
            var bll = new BusinessLayer<CoreModelDataContext>();
            var ev = bll.Get<core_event>(p => p.event_id.Equals(Id),
                    m => new { m.event_id, m.title, m.starttime, m.startcontent, m.endtime, m.endcontent, m.orderby, m.hit, m.isspecial, m.ishome, m.active });
            // When no event matches, the dictionary stays empty and RenderWrite is still called
            // with it.
            if (ev != null)
                dic.Add("event", ev);
            bll.RenderWrite(dic);
            bll.Dispose();
        }
        private void RenderListEvent()
        {
            var dic = new Dictionary<string, object>();
            var bll = new BusinessLayer<CoreModelDataContext>();
            // With four nulls, no filter, ordering or paging arguments are given, so the list uses
            // only the projection.
            IList<object> ls = bll.List<core_event>(null, null, null, null,
                m => new { m.event_id, m.title, m.starttime, m.startcontent, m.endtime, m.endcontent, m.orderby, m.hit, m.isspecial, m.ishome, m.active });

            dic.Add("list", ls);
            bll.RenderWrite(dic);
            bll.Dispose();
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // The router gets this same instance instead of a new handler.
            return this;
        }
    }
}
