/*
 * Serves the English classroom and registration admin as one HTTP handler, usable directly or
 * through routing, that chooses actions from request parameters. ProcessRequest checks ten keys,
 * five for classrooms and five for registrations, each in its own if block with no else. A request
 * carrying several keys therefore runs every matching branch in source order, and their outputs
 * follow one another in the response. Each write uses a fresh BusinessLayer that is disposed right
 * after the call, and deletes and lock toggles then re-render the whole list. The Render helpers
 * gather results into a dictionary and hand it to RenderWrite.
 */
#region .NET
using System;
using System.Web;
using System.Web.Routing;
using System.Collections.Generic;

#endregion
#region Third party
using System.Web.Script.Serialization;
using VQData;
using VQModel;
using System.Web.SessionState;
#endregion

namespace BRARALOR.administrator.english.handlers
{
    public class eng_ClassroomHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>
        /// The value of each action key doubles as its argument. For add it is the payload given to
        /// InsertOrUpdate, and for delete and lockunlock it is passed straight to Delete or
        /// LockUnLock. List and view only need a non-empty value, and view reads the record from
        /// the separate Id parameter. For example, ?list_classroom=1&amp;delete_register=7 first
        /// renders the classroom list, then deletes with 7 and renders the register list after it.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            #region class
            //class
            string add_classroom = context.Request["add_classroom"];
            if (!string.IsNullOrEmpty(add_classroom))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                // Each write opens its own BusinessLayer and disposes it before replying, so no
                // data-layer instance is shared between branches.
                _BusinessLayer.InsertOrUpdate<eng_classroom>(add_classroom);
                _BusinessLayer.Dispose();
                context.Response.Write("Success");
            }

            string list_classroom = context.Request["list_classroom"];
            if (!string.IsNullOrEmpty(list_classroom))
            {
                RenderListClassRoom();
            }

            string view_classroom = context.Request["view_classroom"];
            if (!string.IsNullOrEmpty(view_classroom))
            {
                object id = context.Request["Id"];
                RenderClassRoom(id);
            }

            string delete_classroom = context.Request["delete_classroom"];
            if (!string.IsNullOrEmpty(delete_classroom))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                _BusinessLayer.Delete<eng_classroom>(delete_classroom);
                _BusinessLayer.Dispose();
                RenderListClassRoom();
            }

            string lockunlock_classroom = context.Request["lockunlock_classroom"];
            if (!string.IsNullOrEmpty(lockunlock_classroom))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                // The string active is passed with the key, and after the toggle the full
                // classroom list is sent back instead of a status text.
                _BusinessLayer.LockUnLock<eng_classroom>(lockunlock_classroom, "active");
                _BusinessLayer.Dispose();
                RenderListClassRoom();
            }
            #endregion

            #region register
            // dang ky 
            string add_register = context.Request["add_register"];
            if (!string.IsNullOrEmpty(add_register))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                _BusinessLayer.InsertOrUpdate<eng_register>(add_register);
                _BusinessLayer.Dispose();
                // This reply text differs from the classroom add reply, so a client that matches
                // on the text must expect both strings.
                context.Response.Write("Success Full");
            }

            string list_register = context.Request["list_register"];
            if (!string.IsNullOrEmpty(list_register))
            {
                RenderListRegister();
            }

            string view_register = context.Request["view_register"];
            if (!string.IsNullOrEmpty(view_register))
            {
                // Id is the raw request value, null when the parameter is absent, and is compared
                // with Equals inside the query.
                object id = context.Request["Id"];
                RenderRegister(id);
            }

            string delete_register = context.Request["delete_register"];
            if (!string.IsNullOrEmpty(delete_register))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                _BusinessLayer.Delete<eng_register>(delete_register);
                _BusinessLayer.Dispose();
                RenderListRegister();
            }

            string lockunlock_register = context.Request["lockunlock_register"];
            if (!string.IsNullOrEmpty(lockunlock_register))
            {
                BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
                _BusinessLayer.LockUnLock<eng_register>(lockunlock_register, "active");
                _BusinessLayer.Dispose();
                RenderListRegister();
            }
            #endregion
        }

        #region ClassRoom
        /// <summary>
        /// Looks up one classroom by Id and projects ten fields into an anonymous object. When
        /// nothing matches, the dictionary handed on has no classroom key rather than a null entry.
        /// </summary>
        private void RenderClassRoom(object Id)
        {
            Dictionary<string, object> Data = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
            object classroom = _BusinessLayer.Get<eng_classroom>(c => c.classroom_id.Equals(Id), c => new { 
                c.classroom_id, 
                c.code,
                c.title,
                c.contents,
                c.createdate,
                c.enddate,
                c.orderby,
                c.ishot,
                c.isspecial, 
                c.active });
            if (classroom != null)
            { Data.Add("classroom", classroom); }
            _BusinessLayer.Dispose();
            _BusinessLayer.RenderWrite(Data);
        }

        private void RenderListClassRoom()
        {
            Dictionary<string, object> Data = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
            // The projection decides which columns leave this handler, so a field added here
            // should also be added in RenderClassRoom to keep list and detail output in step.
            IList<object> list = _BusinessLayer.List<eng_classroom>(null, null, null, null, c => new
            {
                c.classroom_id,
                c.code,
                c.title,
                c.contents,
                c.createdate,
                c.enddate,
                c.orderby,
                c.ishot,
                c.isspecial,
                c.active
            });
            Data.Add("list", list);
            _BusinessLayer.Dispose();
            _BusinessLayer.RenderWrite(Data);
        }
        #endregion

        #region Register
        private void RenderRegister(object Id)
        {
            Dictionary<string, object> Data = new Dictionary<string, object>();
            // Stays null when no register matches, and the classroom lookup below still runs with
            // a list holding that null.
            object classroom_id = null;
            BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
            object register = _BusinessLayer.Get<eng_register>(c => c.register_id.Equals(Id), c => new
            {
                c.register_id,
                c.classroom_id,
                c.fullname,
                c.phone,
                c.email,
                c.contents,
                c.date,
                c.status,
                c.active
            });
            if (register != null)
            {
                Data.Add("register", register);
                // Get returns the anonymous projection typed as object, so classroom_id is read by
                // reflection. Renaming that field in the projection above would make GetProperty
                // return null and this line throw.
                classroom_id = register.GetType().GetProperty("classroom_id").GetValue(register, null);
            }
            // Asks RenderArray for classroom_id and title, passing the register's classroom_id as
            // a one-entry list, so the reply carries classroom data next to the register.
            IList<object> classroom = _BusinessLayer.RenderArray<eng_classroom>("classroom_id", "title", null, new List<object> { classroom_id });
            Data.Add("classroom", classroom);

            _BusinessLayer.Dispose();
            _BusinessLayer.RenderWrite(Data);
        }

        private void RenderListRegister()
        {
            Dictionary<string, object> Data = new Dictionary<string, object>();
            BusinessLayer<EnglishModelDataContext> _BusinessLayer = new BusinessLayer<EnglishModelDataContext>();
            // Projects the same nine register fields as RenderRegister, so list and detail output
            // share one shape.
            IList<object> list = _BusinessLayer.List<eng_register>(null, null, null, null, c => new
            {
                c.register_id,
                c.classroom_id,
                c.fullname,
                c.phone,
                c.email,
                c.contents,
                c.date,
                c.status,
                c.active
            });
            Data.Add("list", list);
            _BusinessLayer.Dispose();
            _BusinessLayer.RenderWrite(Data);
        }
        #endregion
        /// <summary>
        /// False tells ASP.NET not to reuse this instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        /// <summary>
        /// Routing receives this same instance, so routed and direct requests both go through
        /// ProcessRequest.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
