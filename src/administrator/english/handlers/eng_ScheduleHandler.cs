/*
 * Serves admin requests for schedule records by checking request parameters in a fixed order and
 * running each one present: add or update, view one by Id, list all, delete, and toggle the active
 * flag. Each action opens its own BusinessLayer over EnglishModelDataContext and disposes it
 * afterwards. Add writes the text Success straight to the response, while view and list pass a
 * dictionary to RenderWrite. The checks are independent, so a request carrying several of these
 * parameters runs each matching action in turn.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Web.Routing;
using VQModel;
using VQData;
namespace BRARALOR.administrator.english.handlers
{
    public class eng_ScheduleHandler :IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The raw parameter value goes unchanged to InsertOrUpdate, so its expected format is
            // whatever that method parses.
            string add_schedule = context.Request["add_schedule"];
            if (!string.IsNullOrEmpty(add_schedule))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                db.InsertOrUpdate<eng_schedule>(add_schedule);
                db.Dispose();
                context.Response.Write("Success");
            }
            string view_schedule = context.Request["view_schedule"];
            if (!string.IsNullOrEmpty(view_schedule))
            {
                // Request returns null when Id is absent, and that null then reaches the
                // schedule_id.Equals filter.
                object id = context.Request["Id"];
                RenderSchedule(id);
            }
            string list_schedule = context.Request["list_schedule"];
            if (!string.IsNullOrEmpty(list_schedule))
            {
                RenderListSchedule();
            }
            string delete_schedule = context.Request["delete_schedule"];
            if (!string.IsNullOrEmpty(delete_schedule))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                db.Delete<eng_schedule>(delete_schedule);
                db.Dispose();
                // After the delete, the full list is rendered so the response carries the
                // remaining rows.
                RenderListSchedule();
            }
            string lockunlock_schedule = context.Request["lockunlock_schedule"];
            if (!string.IsNullOrEmpty(lockunlock_schedule))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                // The string active is passed along with the parameter value, and the list
                // rendered next includes the active field.
                db.LockUnLock<eng_schedule>(lockunlock_schedule, "active");
                db.Dispose();
                RenderListSchedule();
            }
        }
        private void RenderSchedule(object Id)
        {
            Dictionary<string, object> o = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
            object obj_schedule = db.Get<eng_schedule>(c => c.schedule_id.Equals(Id),
                                c => new
                                {
                                    c.schedule_id,
                                    c.title,
                                    c.contents,
                                    c.createdate,
                                    c.endate,
                                    c.orderby,
                                    c.ishome,
                                    c.active
                                });
            // When nothing matches, the dictionary stays empty and RenderWrite receives no
            // schedule key.
            if (obj_schedule != null)
            {
                o.Add("schedule", obj_schedule);
            }
            db.Dispose();
            db.RenderWrite(o);
        }
        private void RenderListSchedule()
        {
            Dictionary<string, object> o = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();

            // Rows come newest id first. OrderByDescending and Select are deferred, so the query
            // runs only when enumerated; RenderWrite therefore comes before Dispose.
            var list_all = db.List<eng_schedule>().OrderByDescending(c => c.schedule_id).Select(c => new
            {
                c.schedule_id,
                c.title,
                c.contents,
                c.createdate,
                c.endate,
                c.orderby,
                c.ishome,
                c.active
            });

            o.Add("list", list_all);
            db.RenderWrite(o);
            db.Dispose();
        }
        public bool IsReusable
        {
            get
            {
                // With false, ASP.NET does not pool this instance for later requests.
                return false;
            }
        }
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
