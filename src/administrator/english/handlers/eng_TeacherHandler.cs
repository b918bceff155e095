/*
 * Serves teacher records as an HTTP handler that is also its own route handler. ProcessRequest
 * checks five request fields in a fixed order (add, view, list, delete, lock/unlock) and runs the
 * action for each one that is non-empty. The checks are independent ifs, not else-ifs, so one
 * request carrying several fields runs several actions and writes each output to the same response
 * in turn. Each action creates its own BusinessLayer and disposes it, so no data context is shared
 * between actions or requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using VQData;
using VQModel;
using System.Web.Routing;

namespace BRARALOR.administrator.english.handlers
{
    public class eng_TeacherHandler : IHttpHandler,IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            /* insert */
            string add_teacher = context.Request["add_teacher"];
            // The raw request value is passed to InsertOrUpdate as is, and the plain text
            // "Success" is written after it returns; an empty or missing field skips the insert
            // entirely.
            if (!string.IsNullOrEmpty(add_teacher))
            {
                BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                bl.InsertOrUpdate<eng_teacher>(add_teacher);
                bl.Dispose();
                context.Response.Write("Success");
            }
            /* view_teacher */
            string view_teacher = context.Request["view_teacher"];
            if (!string.IsNullOrEmpty(view_teacher))
            {
                // Id is read only when view_teacher is present; a missing Id reaches RenderTeacher
                // as null.
                string Id = context.Request["Id"];
                RenderTeacher(Id);
            }
            /* list */
            string list_teacher = context.Request["list_teacher"];
            if (!string.IsNullOrEmpty(list_teacher))
            {
                RenderListTeacher();
            }
            /* delete eng_teacher*/
            string delete_teacher = context.Request["delete_teacher"];
            if (!string.IsNullOrEmpty(delete_teacher))
            {
                BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                // After the delete, the full list is rendered so the caller receives the updated
                // set in the same response.
                bl.Delete<eng_teacher>(delete_teacher);
                bl.Dispose();
                RenderListTeacher();
            }
            /* lockunlock */
            string lockunlock_teacher = context.Request["lockunlock_teacher"];
            if (!string.IsNullOrEmpty(lockunlock_teacher))
            {
                BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                // The "active" name matches the field that both renderers project, and the
                // refreshed list follows as with delete.
                bl.LockUnLock<eng_teacher>(lockunlock_teacher, "active");
                bl.Dispose();
                RenderListTeacher();
            }
             
        }

        /// <summary>
        /// Looks up one teacher whose id equals Id and writes a dictionary holding it under
        /// "teacher".
        /// </summary>
        private void RenderTeacher(object Id)
        {
            Dictionary<string, object> _result = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
            var result = bl.Get<eng_teacher>(c => c.id.Equals(Id), (c) => new
                                                                                {
                                                                                    c.id,
                                                                                    c.fullname,
                                                                                    c.technique,
                                                                                    c.avatar,
                                                                                    c.birthday,
                                                                                    c.description,
                                                                                    c.contents,
                                                                                    c.date,
                                                                                    c.orderby,
                                                                                    c.active
                                                                                });
            // When no teacher matches, nothing is added, so the written dictionary is empty and
            // the caller sees no "teacher" key instead of a null value.
            if (result != null)
            {
                _result.Add("teacher", result);
            }
            // The business layer is disposed here, before RenderWrite is called on it;
            // RenderListTeacher does these two steps in the opposite order.
            bl.Dispose();
            /* response object result */
            bl.RenderWrite(_result);
        }

        /// <summary>
        /// Writes every teacher under the key "list", sorted by orderby from highest to lowest, so
        /// values 5, 3, 1 appear in that order.
        /// </summary>
        private void RenderListTeacher()
        {
            Dictionary<string, object> _result = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
            var list = from c in bl.List<eng_teacher>().OrderByDescending(v => v.@orderby)
                                                                select new
                                                                                {
                                                                                    // The projection lists the same fields as
                                                                                    // RenderTeacher, so single and list responses share
                                                                                    // one shape.
                                                                                    c.id,
                                                                                    c.fullname,
                                                                                    c.technique,
                                                                                    c.avatar,
                                                                                    c.birthday,
                                                                                    c.description,
                                                                                    c.contents,
                                                                                    c.date,
                                                                                    c.@orderby,
                                                                                    c.active
                                                                                };
            _result.Add("list", list);

            /* response object result */
            bl.RenderWrite(_result);
            bl.Dispose();
        }

        /// <summary>
        /// False makes ASP.NET create a fresh handler per request instead of pooling this one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Routing hands back this same instance as the handler for the matched route.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
