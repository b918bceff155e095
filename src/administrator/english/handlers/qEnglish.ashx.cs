/*
 * Serves admin requests for English questions by reading named request parameters and running an
 * action for each one that is present: insert or update, search by title, list a page, show one
 * question, delete, or lock/unlock. The checks are independent, so one request carrying several
 * parameters runs several actions in this order and writes each output to the response. Each
 * action creates its own BusinessLayer over EnglishModelDataContext and passes a result dictionary
 * to RenderWrite. Every list path uses a fixed page size of 15.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using VQModel;
using VQData;

namespace BRARALOR.administrator.english.handlers
{
    /// <summary>
    /// Acts both as the HTTP handler and as its own route handler, so a route can send requests
    /// straight to ProcessRequest.
    /// </summary>
    public class eng_QuestionHandler : IHttpHandler,System.Web.Routing.IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // add_question holds a serialized eng_question that Deserialize turns into an entity;
            // InsertOrUpdate then stores it, and the plain text "Success" is the reply.
            String add_question = context.Request["add_question"];
            if (!String.IsNullOrEmpty(add_question))
            {
                BusinessLayer<EnglishModelDataContext> Bl = new BusinessLayer<EnglishModelDataContext>();
                eng_question mq = Bl.Deserialize<eng_question>(add_question);
                Bl.InsertOrUpdate<eng_question>(mq);
                Bl.Dispose();
                context.Response.Write("Success");
            }
            String search_question = context.Request["search_question"];
            if (!String.IsNullOrEmpty(search_question))
            {
                String keyword = context.Request["keyword"];
                RenderSearchQuestion(keyword);
            }
            String list_question = context.Request["list_question"];
            if (!String.IsNullOrEmpty(list_question))
            {
                // Convert.ToInt32 turns a missing page parameter into 0 and throws FormatException
                // on text that is not a number.
                string page = context.Request["page"];
                RenderListQuestion(Convert.ToInt32(page), 15);
            }
            String view_question = context.Request["view_question"];
            if (!String.IsNullOrEmpty(view_question))
            {
                string Id = context.Request["Id"];
                RenderQuestion(Id);
            }
            String delete_question = context.Request["delete_question"];
            if (!String.IsNullOrEmpty(delete_question))
            {
                BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                // The delete_question value is the key given to Delete, and the same page is then
                // re-rendered so the client gets the refreshed list.
                bl.Delete<eng_question>(delete_question);
                bl.Dispose();
                string page = context.Request["page"];
                RenderListQuestion(Convert.ToInt32(page), 15);
            }
            String lockunlock_question = context.Request["lockunlock_question"];
            if (!String.IsNullOrEmpty(lockunlock_question))
            {
                BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                // The field name "active" is passed along with the id, so this action works on
                // that column.
                bl.LockUnLock<eng_question>(lockunlock_question, "active");
                bl.Dispose();
                string page = context.Request["page"];
                RenderListQuestion(Convert.ToInt32(page), 15);
            }
        }
        /// <summary>
        /// Looks up one question by id and returns it together with the format options for its
        /// editor.
        /// </summary>
        private void RenderQuestion(object Id)
        {
            Dictionary<String, Object> Dic = new Dictionary<String, Object>();
            BusinessLayer<EnglishModelDataContext> Bl = new BusinessLayer<EnglishModelDataContext>();
            // Stays null when no question matches, so the option list is then built with a null
            // entry.
            object format=null;
            var question = Bl.Get<eng_question>(c => c.question_id.Equals(Id), c => new
            {
                question_id = c.question_id,
                files = c.files,
                images = c.images,
                format = c.format,
                title = c.title,
                description = c.description,
                question = c.question,
                answer = c.answer,
                question2 = c.question2,
                answer2 = c.answer2,
                question3 = c.question3,
                answer3 = c.answer3,
                question4 = c.question4,
                answer4 = c.answer4,
                question5 = c.question5,
                answer5 = c.answer5,
                explain = c.explain,
                options = c.options,
                date = c.date,
                orderby = c.orderby,
                hit = c.hit,
                isspecial = c.isspecial,
                ishome = c.ishome,
                active = c.active,
                media = c.media,
                error = c.error,
            });
            if(question!=null)
            {
                Dic.Add("question", question);
                // Reads the format property back out of the anonymous projection by name, since
                // its type is not visible here.
                format = Bl.GetValue(question, "format");
            }
            // The question's format goes in as a one-element list; RenderArray builds the
            // eng_format list from the "format" and "title" names.
            IList<object> sl = Bl.RenderArray<eng_format>("format", "title", null, new List<object>() { format });
            Dic.Add("format", sl);
            Bl.Dispose();
            Bl.RenderWrite(Dic);
        }
        private void RenderListQuestion(int? curentPage, int? pageSize)
        {
            Dictionary<String, Object> Dic = new Dictionary<string, Object>();
            BusinessLayer<EnglishModelDataContext> Bl = new BusinessLayer<EnglishModelDataContext>();
            var list = Bl.List<eng_question>();
            // Counted before paging, so totalPage covers all questions rather than only the
            // current page.
            int? count=list.Count();
            // Questions flagged with error sort first. For page 3 at size 15 the query skips 30
            // rows and takes 15.
            var questions = list.OrderByDescending(q=>q.error.Value?1:0).Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value);
            // type is "read" when the trimmed, lower-cased format contains "read" and "listen"
            // otherwise. mime is the file extension without its dot, so "a.mp3" gives "mp3" and a
            // null files gives "".
            IList<object> newlist = questions
                                    .Select(c => new
                                    {
                                        question_id = c.question_id,
                                        format = c.format,
                                        title = c.title,
                                        type= c.format.Trim().ToLower().Contains("read") ? "read" : "listen",
                                        answer=c.answer,
                                        mime = Path.GetExtension(c.files ?? "").Replace(".", ""),
                                        date = c.date,
                                        orderby = c.orderby,
                                        hit = c.hit,
                                        isspecial = c.isspecial,
                                        ishome = c.ishome,
                                        active = c.active,
                                        error=c.error,
                                    }).ToList<object>();
            // Rounds up: 31 questions at 15 per page gives 2 with remainder 1, so 3 pages; 30
            // gives 2; 0 gives 0.
            int? NumberOfPage = (count % pageSize == 0) ? count / pageSize : count / pageSize + 1;
            Dic.Add("list", newlist);
            Dic.Add("totalPage", NumberOfPage);
            Bl.Dispose();
            Bl.RenderWrite(Dic);
        }
        private void RenderSearchQuestion(string keyword)
        {
            // A missing keyword parameter arrives as null, and Trim then throws before any query
            // runs.
            keyword = keyword.Trim().ToLower();
            Dictionary<String, Object> Dic = new Dictionary<string, Object>();
            BusinessLayer<EnglishModelDataContext> Bl = new BusinessLayer<EnglishModelDataContext>();
            var list = Bl.List<eng_question>();
            // Matches titles case-insensitively by substring and returns every match with no
            // paging and no type field.
            var questions = list.Where(c=>c.title.ToLower().Contains(keyword));
            IList<object> newlist = questions.Select(c => new
            {
                question_id = c.question_id,
                format = c.format,
                title = c.title,
                answer = c.answer,
                mime = Path.GetExtension(c.files ?? "").Replace(".", ""),
                date = c.date,
                orderby = c.orderby,
                hit = c.hit,
                isspecial = c.isspecial,
                ishome = c.ishome,
                active = c.active,
                error = c.error,
            }).ToList<object>();
            Dic.Add("list", newlist);
            Bl.Dispose();
            Bl.RenderWrite(Dic);
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request instead of reusing
        /// one instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Hands back this same instance for every routed request.
        /// </summary>
        public IHttpHandler GetHttpHandler(System.Web.Routing.RequestContext requestContext)
        {
            return this;
        }
    }
}
