/*
 * Serves admin requests for eng_tabletime records: it adds or updates, views one, lists all,
 * deletes, and toggles the active flag. ProcessRequest checks each request key in turn. Every key
 * that is present and non-empty triggers its own action, so one request can run several actions.
 * Each action opens its own BusinessLayer over EnglishModelDataContext and disposes it. Delete and
 * lock/unlock both end by writing the full list back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using VQData;
using VQModel;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace BRARALOR.administrator.english.handlers
{
    public class eng_TabletimeHandler : IHttpHandler, IRouteHandler
    {

        /// <summary>
        /// The checks are not exclusive: a request with both add_tabletime and list_tabletime
        /// inserts, writes "Success Full", then appends the rendered list to the same response.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            string add_tabletime = context.Request["add_tabletime"];
            if (!string.IsNullOrEmpty(add_tabletime))
            {
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                // The raw parameter value goes unchanged to InsertOrUpdate, which decides what
                // format it must have.
                business.InsertOrUpdate<eng_tabletime>(add_tabletime);
                business.Dispose();
                context.Response.Write("Success Full");
            }
            string view_tabletime = context.Request["view_tabletime"];
            if (!string.IsNullOrEmpty(view_tabletime))
            {
                // Id stays a string and is null when the key is absent; RenderTableTime compares
                // it with tabletime_id through Equals.
                string Id = context.Request["Id"];
                RenderTableTime(Id);
            }


            string list_tabletime = context.Request["list_tabletime"];
            if (!string.IsNullOrEmpty(list_tabletime))
            {
                RenderListTableTime();
            }

            string delete_tabletime = context.Request["delete_tabletime"];
            if (!string.IsNullOrEmpty(delete_tabletime))
            {
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                business.Delete<eng_tabletime>(delete_tabletime);
                business.Dispose();
                // After the delete, the whole list is rendered so the caller gets the updated
                // rows.
                RenderListTableTime();
            }
            string lockunlock_tabletime = context.Request["lockunlock_tabletime"];
            if (!string.IsNullOrEmpty(lockunlock_tabletime))
            {



                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                // "active" names the column that LockUnLock toggles for the row named by the
                // parameter.
                business.LockUnLock<eng_tabletime>(lockunlock_tabletime, "active");
                business.Dispose();
                RenderListTableTime();
            }

        }
        /// <summary>
        /// Builds a model holding one projected row under "tabletime"; when no row matches, the key
        /// is left out and an empty model is written.
        /// </summary>
        private void RenderTableTime(object Id)
        {

            Dictionary<string, object> model = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            object tabletime = business.Get<eng_tabletime>(a => a.tabletime_id.Equals(Id),
                b => new
                {
                    tabletime_id = b.tabletime_id,
                    title = b.title,
                    year = b.year,
                    month = b.month,
                    week = b.week,
                    monday = b.monday,
                    tuesday = b.tuesday,
                    wednesday = b.wednesday,
                    thursday = b.thursday,
                    triday = b.triday,
                    saturday = b.saturday,
                    sunday = b.sunday,
                    active = b.active
                });


            // Skipping the Add for a missing record leaves the "tabletime" key out instead of
            // storing null.
            if (tabletime != null)
            {
                model.Add("tabletime", tabletime);
            }
            business.Dispose();
            business.RenderWrite(model);

        }

        private void RenderListTableTime()
        {

            Dictionary<string, object> model = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            // Projects the shown fields, including triday, into anonymous objects; the model gets
            // a "list" key on every call.
            IList<object> list = business.List<eng_tabletime>(null, null,
                   null, null,
                b => new
                {
                    tabletime_id = b.tabletime_id,
                    title = b.title,
                    year = b.year,
                    month = b.month,
                    week = b.week,
                    monday = b.monday,
                    tuesday = b.tuesday,
                    wednesday = b.wednesday,
                    thursday = b.thursday,
                    triday = b.triday,
                    saturday = b.saturday,
                    sunday = b.sunday,
                    active = b.active
                });
            model.Add("list", list);
            business.Dispose();
            business.RenderWrite(model);
        }
        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request instead of
                // reusing this one.
                return false;
            }
        }

        /// <summary>
        /// For a matched route, this same instance is handed back as the handler.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
