/*
 * Serves admin requests for eng_course records, picked by which query parameters are present:
 * add_course carries JSON to save, view_course with Id returns one course, list_course returns
 * all, delete_course removes one by key, and lockunlock_course passes a key and the field name
 * "active" to LockUnLock. Every check runs independently and in that order, so a request with
 * several parameters gets several outputs concatenated in one response. Delete and lock/unlock
 * both finish by writing the refreshed list, and the single and list views project the same eleven
 * fields, so the client always sees one record shape.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;
using System.Web.Script.Serialization;
namespace BRARALOR.administrator.english.handlers
{
    public class eng_CourseHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            String add_course = context.Request["add_course"];
            // The posted value is the JSON text of one eng_course; the reply "Success Full" is
            // plain text, so a client that also sends list_course receives this text followed by
            // the JSON list.
            if(!String.IsNullOrEmpty(add_course))
            {
                BusinessLayer<EnglishModelDataContext> d =new BusinessLayer<EnglishModelDataContext>();
                eng_course course = d.Deserialize<eng_course>(add_course);
                d.InsertOrUpdate(course);
                d.Dispose();
                context.Response.Write("Success Full");
            }
            String view_course = context.Request["view_course"];
            if(!String.IsNullOrEmpty(view_course))
            {
                // The view_course flag only has to be non-empty; the record is chosen by the
                // separate Id parameter alone.
                String Id = context.Request["Id"];
                RenderCourse(Id);
            }
            String list_course = context.Request["list_course"];
            if (!String.IsNullOrEmpty(list_course))
            {
                RenderListCourse();
            }
            String delete_course = context.Request["delete_course"];
            // The delete_course value is the key passed to Delete, and the remaining courses are
            // written back afterwards.
            if(!string.IsNullOrEmpty(delete_course))
            {
                BusinessLayer<EnglishModelDataContext> d =new BusinessLayer<EnglishModelDataContext>();
                d.Delete<eng_course>(delete_course);
                d.Dispose();
                RenderListCourse();
            }
            String lockunlock_course = context.Request["lockunlock_course"];
            // The parameter value is the course key and "active" names the field LockUnLock works
            // on; the list is rendered afterwards so the caller sees the result in the same
            // response.
            if (!string.IsNullOrEmpty(lockunlock_course))
            {
                BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
                d.LockUnLock<eng_course>(lockunlock_course,"active");
                d.Dispose();
                RenderListCourse();
            }
            
        }
        /// <summary>
        /// Finds the course whose course_id equals Id and keeps the same eleven fields the list
        /// uses; with no match the dictionary is written empty, without a "course" key.
        /// </summary>
        private void RenderCourse(Object Id)
        {
            Dictionary<String, object> group = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
            Object course = d.Get<eng_course>(c => c.course_id.Equals(Id), c =>
                                                                               new
                                                                                   {
                                                                                       c.course_id,
                                                                                       c.code,
                                                                                       c.title,
                                                                                       c.description,
                                                                                       c.images,
                                                                                       c.files,
                                                                                       c.orderby,
                                                                                       c.ismenu,
                                                                                       c.ishome,
                                                                                       c.hit,
                                                                                       c.active
                                                                                   }
                );
            if(course != null)
            {
                group.Add("course", course);
            }
            d.Dispose();
            d.RenderWrite(group);
        }

        /// <summary>
        /// Builds the full course list in the same field shape as RenderCourse and writes it under
        /// the "list" key.
        /// </summary>
        private void RenderListCourse()
        {
            Dictionary<string, object> group = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
            // The four leading arguments are null and only the projection is given; the result is
            // typed IList<object> so the anonymous items fit in the dictionary.
            IList<object> list = d.List<eng_course>(null ,null,null,null, c => new
                                                                                   {
                                                                                       course_id = c.course_id,
                                                                                       code = c.code,
                                                                                       title = c.title,
                                                                                       description = c.description,
                                                                                       images = c.images,
                                                                                       files = c.files,
                                                                                       orderby = c.orderby,
                                                                                       ismenu = c.ismenu,
                                                                                       ishome = c.ishome,
                                                                                       hit = c.hit,
                                                                                       active = c.active
                                                                                   });
            group.Add("list", list);
            d.Dispose();
            d.RenderWrite(group);
        }
        /// <summary>
        /// False tells ASP.NET not to pool this handler for reuse across requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns this same instance for every routed request; no fields are kept, so each request
        /// works only with locals created inside its own calls.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
