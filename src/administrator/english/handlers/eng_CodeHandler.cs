/*
 * Serves admin requests for eng_code records, choosing the work by which query parameters are
 * present: "add" carries JSON to save, "list" returns all codes, "view" with "Id" returns one, and
 * "delete" removes one by key. The checks are independent and run in that order, so a request with
 * several parameters writes each result one after another into the same response. Each action
 * creates its own BusinessLayer over EnglishModelDataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;
using System.Web.Script.Serialization;

namespace BRARALOR.administrator.english.handlers
{
    public class eng_CodeHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            //Tạo mới 1 code
            String add = context.Request["add"];
            // The value is the JSON text of one eng_code, which goes to InsertOrUpdate; the reply
            // is plain "Success", not JSON.
            if(!String.IsNullOrEmpty(add))
            {
                BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
                eng_code code = d.Deserialize<eng_code>(add);
                d.InsertOrUpdate(code);
                d.Dispose();
                context.Response.Write("Success");
            }
            String list = context.Request["list"];
            if (!String.IsNullOrEmpty(list))
            {
                RenderListCode();
            }
            String view = context.Request["view"];
            if(!string.IsNullOrEmpty(view))
            {
                String Id = context.Request["Id"];
                RenderCode(Id);
            }
            String delete = context.Request["delete"];
            if(!String.IsNullOrEmpty(delete))
            {
                BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
                // The delete value itself is the key, and the refreshed list is written afterwards
                // so the caller gets the remaining codes in the same response.
                d.Delete<eng_code>(delete);
                d.Dispose();
                RenderListCode();
            }
        }
        /// <summary>
        /// Looks up the code whose code field equals Id and keeps only code and title; with no
        /// match the dictionary stays empty, so the output has no "code" key.
        /// </summary>
        private void RenderCode(Object Id)
        {
            Dictionary<string, object> group = new Dictionary<string, object>();

            BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
            Object code = d.Get<eng_code>(c => c.code.Equals(Id),
                                c => new
                                         {
                                             c.code,
                                             c.title
                                         }
                                );
            if(code != null)
            {
                group.Add("code", code);
            }
            d.Dispose();
            d.RenderWrite(group);
        }
        private void RenderListCode()
        {
            Dictionary<string, object> group = new Dictionary<string, object>();

            BusinessLayer<EnglishModelDataContext> d = new BusinessLayer<EnglishModelDataContext>();
            // ToList<object> materializes the anonymous code/title items so they can sit in the
            // dictionary under "list".
            IList<object> list = d.List<eng_code>().Select(c => new
                                                                     {
                                                                         code = c.code,
                                                                         title = c.title
                                                                     }
                                                ).ToList<object>();
            group.Add("list", list);
            d.Dispose();
            d.RenderWrite(group);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hands back this same instance; the class keeps no fields, so each call works only with
        /// its own locals.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
