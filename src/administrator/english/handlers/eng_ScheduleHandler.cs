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
            string c_edit_renew = context.Request["add_schedule"];
            if (!string.IsNullOrEmpty(c_edit_renew))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                db.InsertOrUpdate<eng_schedule>(c_edit_renew);
                db.Dispose();
                context.Response.Write("Success");
            }
            string view_schedule = context.Request["view_schedule"];
            if (!string.IsNullOrEmpty(view_schedule))
            {
                object id = context.Request["Id"];
                RenderSchedule(id);
            }
            string c_list = context.Request["list_schedule"];
            if (!string.IsNullOrEmpty(c_list))
            {
                RenderListSchedule();
            }
            string c_delete_staff = context.Request["delete_schedule"];
            if (!string.IsNullOrEmpty(c_delete_staff))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                db.Delete<eng_schedule>(c_delete_staff);
                db.Dispose();
                RenderListSchedule();
            }
            string c_lockunlock_staff = context.Request["lockunlock_schedule"];
            if (!string.IsNullOrEmpty(c_lockunlock_staff))
            {
                BusinessLayer<EnglishModelDataContext> db = new BusinessLayer<EnglishModelDataContext>();
                db.LockUnLock<eng_schedule>(c_lockunlock_staff, "active");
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
                return false;
            }
        }
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
