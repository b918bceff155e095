/*
 * Handles admin HTTP requests for English tests and their parts by checking request parameters one
 * by one. Any parameter that is present triggers its own action: saving, deleting or toggling a
 * record, or writing test, part, question or format data as a response. The branches are
 * independent if-blocks rather than else-ifs, so one request carrying several parameters runs
 * several actions in turn and writes each result to the same response. Every action opens its own
 * BusinessLayer over EnglishModelDataContext and disposes it at the end, so the handler keeps no
 * state between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using VQData;
using VQModel;
using System.Web.UI;
using System.Data;
using System.Web.Script.Serialization;
using System.Linq.Expressions;
using System.Web.Routing;
using BRARALOR;
using System.Data.Linq;

namespace BRARALOR.administrator.english.handlers
{
    /// <summary>
    /// Summary description for eng_TestHandler
    /// </summary>
    public class eng_TestHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            //Test
            string add_test = context.Request["add_test"];
            // The add_test value is a serialized eng_test; InsertOrUpdate saves it as a new or an
            // existing record, and the caller gets the plain text "Success" rather than a
            // refreshed list.
            if (!string.IsNullOrEmpty(add_test))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                eng_test test = business.Deserialize<eng_test>(add_test);
                business.InsertOrUpdate(test);
                business.Dispose();

                context.Response.Write("Success");
            }

            string view_test = context.Request["view_test"];
            if (!string.IsNullOrEmpty(view_test))
            {
                //View data
                //Get id
                string Id = context.Request["Id"];
                // The Id comes from a separate request parameter; view_test only needs to be
                // non-empty to select this branch.
                RenderTest(Id);
            }

            string list_test = context.Request["list_test"];
            if (!string.IsNullOrEmpty(list_test))
            {
                RenderListTest();
            }

            string delete_test = context.Request["delete_test"];
            if (!string.IsNullOrEmpty(delete_test))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                // After deleting, the test list is rendered again so the caller receives the
                // updated list in the same response.
                business.Delete<eng_test>(delete_test);
                business.Dispose();

                RenderListTest();
            }

            string lockunlock_test = context.Request["lockunlock_test"];
            if (!string.IsNullOrEmpty(lockunlock_test))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                // Toggles the record named by the parameter value, passing the string "active",
                // which is also the name of the field the list shows.
                business.LockUnLock<eng_test>(lockunlock_test, "active");
                business.Dispose();

                RenderListTest();
            }

            //Part
            string add_part = context.Request["add_part"];
            if (!string.IsNullOrEmpty(add_part))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                eng_part part = business.Deserialize<eng_part>(add_part);
                // The client sends the selected questions as an array, but the part stores them as
                // one comma-joined string, e.g. [3,7,12] becomes "3,7,12"; an empty string is
                // stored when no array was sent.
                if (part.question_array_id != null)
                {
                    part.question_id = string.Join(",", part.question_array_id);
                }
                else
                {
                    part.question_id = string.Empty;
                }

                business.InsertOrUpdate(part);
                business.Dispose();

                context.Response.Write("Success");
            }

            string cmd = context.Request["cmd"];
            if (!string.IsNullOrEmpty(cmd))
            {
                //Question
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                // Lists questions whose format equals the cmd value as question_id/title pairs.
                IList<Object> array = business.RenderArray<eng_question>("question_id", "title", null,
                                                      null, q => q.format.Equals(cmd));
                business.Dispose();

                business.RenderWrite(array);
            }

            string view_part = context.Request["view_part"];
            if (!string.IsNullOrEmpty(view_part))
            {
                //View data
                //Get id
                string Id = context.Request["Id"];
                RenderPart(Id);
            }

            string search_part = context.Request["search_part"];
            if (!string.IsNullOrEmpty(search_part))
            {
                string keyword = context.Request["keyword"];
                RenderSearchPart(keyword);
            }

            string list_part = context.Request["list_part"];
            if (!string.IsNullOrEmpty(list_part))
            {
                string page = context.Request["page"];
                // Pages are 8 parts each. Convert.ToInt32 turns a missing page into 0, and a
                // non-numeric page throws FormatException.
                RenderListPart(Convert.ToInt32(page), 8);
            }

            string delete_part = context.Request["delete_part"];
            if (!string.IsNullOrEmpty(delete_part))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                business.Delete<eng_part>(delete_part);
                business.Dispose();

                string page = context.Request["page"];
                // Deleting re-renders the same page the caller was on, taken from the page
                // parameter.
                RenderListPart(Convert.ToInt32(page), 8);
            }

            string lockunlock_part = context.Request["lockunlock_part"];
            if (!string.IsNullOrEmpty(lockunlock_part))
            {
                //Save data
                BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
                business.LockUnLock<eng_part>(lockunlock_part, "active");
                business.Dispose();

                string page = context.Request["page"];
                RenderListPart(Convert.ToInt32(page), 8);
            }
        }

        //Render View
        private void RenderTest(Object Id)
        {
            // Collects the response parts under named keys ("test", "course") that RenderWrite
            // sends as one object.
            Dictionary<string, Object> array = new Dictionary<string, Object>();
            object course_id = null;

            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            
            // Looks the test up by id and projects only the listed columns; if none matches,
            // "test" is left out of the response and course_id stays null.
            var test = business.Get<eng_test>(c => c.test_id.Equals(Id), c => new { c.test_id, c.course_id, c.code, c.title, c.description, c.images, c.files, c.time, c.isrequest, c.orderby, c.active });
            if (test != null)
            {
                array.Add("test", test);
                if (business.GetValue(test, "course_id") != null)
                {
                    // GetValue reads the named property from the anonymous projection, since its
                    // type cannot be named here.
                    course_id = business.GetValue(test, "course_id");
                }
            }
            
            //Cbo
            IList<Object> arrCourse = business.RenderArray<eng_course>("course_id", "title", null,
                                                  new List<object>() { course_id });
            // The current course id is passed in the same argument slot where the other lookups
            // pass their current value; with no test found it is null.
            array.Add("course", arrCourse);

            //Render
            business.Dispose();

            business.RenderWrite(array);
        }

        private void RenderListTest()
        {
            Dictionary<string, Object> array = new Dictionary<string, Object>();

            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();

            // Tests are ordered by orderby, highest first, and projected to the same columns as
            // the single view.
            var list = business.List<eng_test>().OrderByDescending(c => c.orderby).Select(c => new { c.test_id, c.course_id, c.code, c.title, c.description, c.images, c.files, c.time, c.isrequest, c.orderby, c.active });

            array.Add("list", list);

            business.RenderWrite(array);

            business.Dispose();
        }

        //Render View
        private void RenderPart(Object Id)
        {
            Dictionary<string, Object> array = new Dictionary<string, Object>();
            object test_id = null;
            object format_value = null;
            IList<object> array_question = new List<object>();
            //Part
            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            // The part is projected with its raw question_id string, which is split into numbers
            // below.
            var getPart = business.Get<eng_part>(c => c.part_id.Equals(Id), c => new { c.part_id, c.test_id, c.format, c.question_id, c.title, c.description, c.images, c.files, c.orderby, c.ishome, c.active });
            if (getPart != null)
            {
                array.Add("part", getPart);

                if (business.GetValue(getPart, "test_id") != null)
                {
                    test_id = business.GetValue(getPart, "test_id");
                }
                if (business.GetValue(getPart, "format") != null)
                {
                    format_value = business.GetValue(getPart, "format");
                }
                if (business.GetValue(getPart, "question_id") != null)
                {
                    // Turns the stored string back into ints and drops empty pieces, e.g. "3,,7,"
                    // gives 3 and 7.
                    var ids = business.GetValue(getPart, "question_id").ToString().Split(',');
                    string[] arrs = ids.Where(s => !string.IsNullOrEmpty(s)).ToArray();
                    Array.ForEach(arrs, a => array_question.Add(Convert.ToInt32(a)));
                }
            }

            //Cbo
            IList<Object> arrTest = business.RenderArray<eng_test>("test_id", "title", null,
                                                  new List<object>() { test_id });

            // Only questions of the part's own format are offered, and the part's question ids go
            // in the argument slot where single lookups pass their current value.
            IList<Object> arrqtn = business.RenderArray<eng_question>("question_id", "title", null,
                                                  array_question, p => p.format.Equals(format_value));

            IList<Object> arrFormat = business.RenderArray<eng_format>("format", "title", null,
                                                  new List<object>() { format_value });
            

            array.Add("test", arrTest);
            array.Add("format", arrFormat);
            array.Add("question", arrqtn);

            //Render
            business.Dispose();

            business.RenderWrite(array);
        }

        private void RenderListPart(int? curentPage, int? pageSize)
        {
            Dictionary<string, Object> array = new Dictionary<string, Object>();
            //Part
            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            var all = business.List<eng_part>().AsEnumerable();
            // Only parts whose test has an empty or null username are counted, matching the filter
            // on the list below, so the page count fits the listed rows.
            int? parts = all.Count(c => string.IsNullOrEmpty(c.eng_test.username));

            // Because AsEnumerable makes this LINQ to Objects, the later OrderByDescending on test
            // title becomes the main sort, and its stable sort keeps the orderby order among parts
            // of equally titled tests. Page 2 with size 8 skips 8 rows and takes 8; page 0 gives a
            // negative skip, which Skip treats as none. The questions field counts non-empty ids,
            // e.g. "3,7,12" gives 3.
            var list = all.Where(c => string.IsNullOrEmpty(c.eng_test.username)).OrderBy(c => c.orderby).OrderByDescending(c => c.eng_test.title).Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value).
                Select(c => new { c.part_id, c.test_id, test = c.eng_test.title, c.format, questions = c.question_id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Count(), c.title, c.description, c.images, c.files, c.orderby, c.ishome, c.active }).ToList<Object>();

            // Rounds up, so 17 parts at 8 per page give 17/8+1 = 3 pages, 16 parts give 2, and 0
            // parts give 0.
            var totalPages = parts % pageSize == 0 ? parts / pageSize : parts / pageSize + 1;
            array.Add("list", list);
            array.Add("totalPage", totalPages);
            //Render
            business.Dispose();

            business.RenderWrite(array);
        }

        //Render View
        private void RenderSearchPart(string keyword)
        {
            // Both the keyword and each title are lowercased, so the title match ignores case.
            keyword = keyword.Trim().ToLower();

            Dictionary<string, Object> array = new Dictionary<string, Object>();
            //Part
            BusinessLayer<EnglishModelDataContext> business = new BusinessLayer<EnglishModelDataContext>();
            // Only parts of tests with a null or empty username are searched, the same set the
            // paged list shows.
            var all = business.List<eng_part>().Where(c => c.title.ToLower().Contains(keyword)).Where(c => c.eng_test.username == null || c.eng_test.username == "").OrderBy(c => c.orderby).OrderByDescending(c => c.eng_test.title);
            

            // Search results are not paged and keep the raw question_id string rather than a
            // count.
            var list = all.Select(c => new { c.part_id, c.test_id, test = c.eng_test.title, c.format, c.question_id, c.title, c.description, c.images, c.files, c.orderby, c.ishome, c.active }).ToList<Object>();

            array.Add("list", list);

            //Render
            business.Dispose();

            business.RenderWrite(array);
        }

        //IsReusable property
        public bool IsReusable
        {
            get
            {
                // ASP.NET does not reuse this instance across requests.
                return false;
            }
        }

        //Implemeting IRouteHandler interface
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // The route hands requests to this same instance, which has no fields, so requests go
            // straight to ProcessRequest.
            return this;
        }
    }
}
