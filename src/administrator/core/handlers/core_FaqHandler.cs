/*
 * HTTP handler, also usable as a route handler, that serves FAQ actions chosen by request
 * parameters. Add, view, list, delete and lock/unlock each run when their parameter is non-empty.
 * The checks are independent and run in that order, so several parameters in one request produce
 * several outputs written one after another. Each action opens its own BusinessLayer and disposes
 * it after use. The two render helpers build a dictionary and hand it to RenderWrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;

namespace BRARALOR.administrator.core.handlers
{
    public class core_FaqHandler : IHttpHandler, IRouteHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            //add new
            string add_faq = context.Request["add_faq"];
            // The raw add_faq value is passed unparsed to InsertOrUpdate, which decides between
            // insert and update; the reply is a fixed success message.
            if (!string.IsNullOrEmpty(add_faq))
            {
                var _dbb = new BusinessLayer<CoreModelDataContext>();
                _dbb.InsertOrUpdate<core_faq>(add_faq);
                _dbb.Dispose();
                context.Response.Write("Thực thi thành công !");
            }

            //view
            string view_faq = context.Request["view_faq"];
            if (!string.IsNullOrEmpty(view_faq))
            {
                // The Id parameter is passed on as raw text, or null when absent, with no integer
                // parsing.
                var Id = context.Request["Id"];
                RenderFAQ(Id);
            }

            //list
            string list_faq = context.Request["list_faq"];
            if (!string.IsNullOrEmpty(list_faq))
                RenderListFAQ();

            string delete_faq = context.Request["delete_faq"];
            // After a delete or a lock/unlock, the full list is rendered again, so the caller
            // receives the updated rows in the same response.
            if (!string.IsNullOrEmpty(delete_faq))
            {
                var _dbb = new BusinessLayer<CoreModelDataContext>();
                _dbb.Delete<core_faq>(delete_faq);
                _dbb.Dispose();
                RenderListFAQ();
            }

            string lockunlock_faq = context.Request["lockunlock_faq"];
            if (!string.IsNullOrEmpty(lockunlock_faq))
            {
                var _dbb = new BusinessLayer<CoreModelDataContext>();
                // The column named active is the one toggled for the FAQ identified by
                // lockunlock_faq.
                _dbb.LockUnLock<core_faq>(lockunlock_faq, "active");
                _dbb.Dispose();
                RenderListFAQ();
            }
        }

        private void RenderFAQ(object Id)
        {
            var rs = new Dictionary<string, object>();
            var _dbb = new BusinessLayer<CoreModelDataContext>();
            var faq = _dbb.Get<core_faq>(a => a.faq_id.Equals(Id),
                                                                a => new
                                                                {
                                                                    a.faq_id,
                                                                    a.fullname,
                                                                    a.email,
                                                                    a.phone,
                                                                    a.address,
                                                                    a.question,
                                                                    a.answer,
                                                                    a.createdate,
                                                                    a.orderby,
                                                                    a.reply,
                                                                    a.active
                                                                });
            // When no FAQ matches, the dictionary stays empty and that empty dictionary is still
            // rendered.
            if (faq != null)
                rs.Add("faq", faq);
            _dbb.RenderWrite(rs);
            _dbb.Dispose();
        }

        private void RenderListFAQ()
        {
            var rs = new Dictionary<string, object>();
            var _dbb = new BusinessLayer<CoreModelDataContext>();
            // Rows come out with the highest orderby first; the projection limits output to the
            // listed columns, and Select is deferred, so rows are read only when rendered.
            var list = _dbb.List<core_faq>().OrderByDescending(f => f.orderby)
                                        .Select(a => new
                                        {
                                            a.faq_id,
                                            a.fullname,
                                            a.email,
                                            a.phone,
                                            a.address,
                                            a.question,
                                            a.answer,
                                            a.createdate,
                                            a.orderby,
                                            a.reply,
                                            a.active
                                        });
            rs.Add("list", list);
            // RenderWrite runs before Dispose, so the deferred sequence is enumerated while the
            // BusinessLayer is still open.
            _dbb.RenderWrite(rs);
            _dbb.Dispose();
        }

        /// <summary>
        /// Returning false tells ASP.NET not to pool this instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // The route handler serves requests itself, which shares no per-request data because
            // the class has no fields.
            return this;
        }
    }
}
