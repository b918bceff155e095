/*
 * Serves profile requests for a signed-in member. One ProcessRequest call checks a series of
 * request keys in a fixed order: change_pass, view_profile, active, change_profile,
 * lecture_favorites, list_test, add_favorites, create_test and show_test. It runs every branch
 * whose key is non-empty, so several actions in one request write their replies one after another
 * into the same response. Usernames in core_users are stored encrypted, so lookups there first
 * pass the plain name through Extension.Encrypt, while the English-side tables are matched on the
 * plain name. create_test builds a test from random question ids via RandomQuestion, PartTitle and
 * PartDescription.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Linq;

using VQModel;
using VQData;
using System.Collections.Generic;
using BRARALOR.common;

namespace BRARALOR.eng.handlers
{
    /// <summary>
    /// Acts as both the route handler and the HTTP handler: routing gets this same instance back
    /// from GetHttpHandler.
    /// </summary>
    public class ProfileHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // A member reads and changes only their own data: the user named must be the one signed in.
            var ticket = Extension.GetTicket();
            var named = context.Request["user"];
            // An absent or empty user passes unchecked; otherwise it must equal the ticket name
            // under case-sensitive string Equals. For example, ticket anna with user=anna
            // continues, while user=Anna writes Error and ends the request before any branch runs.
            if (!string.IsNullOrEmpty(named) && (ticket == null || !named.Equals(ticket.Name)))
            {
                context.Response.Write("Error");
                return;
            }

            var changepassword = context.Request.Form["change_pass"];
            if (!string.IsNullOrEmpty(changepassword))
            {
                // The username is read from the posted form only, and nothing at all is written
                // when it is empty.
                var username = context.Request.Form["user"];
                var pass = context.Request.Form["password"];
                if (!string.IsNullOrEmpty(username))
                {
                    // Name and new password go through the same Extension.Encrypt call because
                    // core_users holds them in that form. The name must be encrypted before the
                    // lookup, or Equals would compare a plain value with a stored encrypted one.
                    username = Extension.Encrypt(username, true);
                    pass = Extension.Encrypt(pass, true);
                    using (var db = new CoreModelDataContext())
                    {
                        // SingleOrDefault gives null when no row matches, which leads to Error,
                        // and throws if more than one row has that username.
                        var item = db.core_users.Where(u => u.username.Equals(username)).SingleOrDefault();
                        if (item != null)
                        {
                            item.password = pass;
                            // SubmitChanges persists the tracked change to item.password; without
                            // it the new value would be dropped when the context is disposed.
                            db.SubmitChanges();
                            context.Response.Write("Success");
                        }
                        else
                            context.Response.Write("Error");
                    }
                }
            }
            var viewProfile = context.Request["view_profile"];
            if (!string.IsNullOrEmpty(viewProfile))
            {
                var ui = new UILayer<EnglishModelDataContext>();
                // Keys are added only for data that exists, so a member without an eng_profiles
                // row gets just user_id, createdate, email and code.
                var obj = new Dictionary<string, object>();

                var username = context.Request["user"];
                if (!string.IsNullOrEmpty(username))
                {
                    username = Extension.Encrypt(username, true);
                    using (var db = new CoreModelDataContext())
                    {
                        var item = db.core_users.Where(u => u.username.Equals(username)).SingleOrDefault();
                        if (item != null)
                        {
                            var uid = item.user_id;
                            obj.Add("user_id", uid);
                            obj.Add("createdate", item.startdate);
                            // The email is stored encrypted and is decrypted before it is sent
                            // back.
                            obj.Add("email", Extension.Decrypt(item.email, true));
                            obj.Add("code", item.options);

                            // Profile data sits in the separate English data context and is joined
                            // by hand on the user_id taken from the core user row.
                            using (var context_eng = new EnglishModelDataContext())
                            {
                                var profile = context_eng.eng_profiles.Where(f => f.user_id.Equals(uid)).SingleOrDefault();
                                if (profile != null)
                                {
                                    obj.Add("profile_id", profile.profile_id);
                                    obj.Add("fullname", profile.fullname);
                                    obj.Add("phone", profile.phone);
                                    obj.Add("address", profile.address);
                                    obj.Add("favorites", profile.favorites);
                                    obj.Add("avatar", profile.avatar);
                                    obj.Add("website", profile.website);
                                }
                            }
                            // Rendering happens whether or not a profile row was found.
                            ui.RenderWrite(obj);
                        }
                        else
                            context.Response.Write("Error");
                    }
                }
            }

            var acctive = context.Request["active"];
            if (!string.IsNullOrEmpty(acctive))
            {
                var bl = new BusinessLayer<CoreModelDataContext>();
                var userid = context.Request["user_id"];
                var code = context.Request["code"];
                // Both values must be present, and the id must be the signed-in member's own.
                // Comparing an int with an int? is false when SignedInUserId returns null, so an
                // anonymous request writes nothing. Convert.ToInt32 throws on a non-numeric
                // user_id.
                if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(code) && Convert.ToInt32(userid) == SignedInUserId(ticket))
                {
                    // Stores the trimmed code in the options column, which view_profile returns
                    // under the key code.
                    bl.Update<core_user>(Convert.ToInt32(userid), "options", code.Trim());
                    context.Response.Write("Sucess");
                }
            }

            var changeprofile = context.Request["change_profile"];
            if (!string.IsNullOrEmpty(changeprofile))
            {
                var bl = new BusinessLayer<EnglishModelDataContext>();
                // The posted value is the serialized profile itself, turned back into an
                // eng_profile.
                var item = bl.Deserialize<eng_profile>(changeprofile);
                var own = SignedInUserId(ticket);
                // Accepts a new profile (profile_id 0) or an update to a stored profile that
                // already belongs to the member, and the posted user_id must be the member's too.
                // Example: own 7 posting profile_id 12 whose stored user_id is 9 fails the Get
                // lookup and writes Error, even though item.user_id was set to 7.
                if (own != null && item.user_id == own && (item.profile_id == 0 || bl.Get<eng_profile>(p => p.profile_id == item.profile_id && p.user_id == own) != null))
                {
                    bl.InsertOrUpdate(item);
                    context.Response.Write("Success");
                }
                else
                    context.Response.Write("Error");
                // The business layer is disposed on both the Success and the Error path.
                bl.Dispose();
            }

            var lectureFavorites = context.Request["lecture_favorites"];
            if (!string.IsNullOrEmpty(lectureFavorites))
            {
                var username = context.Request["user"];
                if (!string.IsNullOrEmpty(username))
                {
                    var ui = new UILayer<EnglishModelDataContext>();
                    // core_users is searched by the encrypted name, and the name is decrypted
                    // again inside the filter because eng_favorite.username is compared in plain
                    // form.
                    username = Extension.Encrypt(username, true);
                    using (var db = new CoreModelDataContext())
                    {
                        var item = db.core_users.Where(u => u.username.Equals(username)).SingleOrDefault();
                        if (item != null)
                        {
                            // AsEnumerable moves ordering, filtering and projection into memory,
                            // so every favorite row is loaded. For each kept favorite the lecture
                            // is fetched once per Get call, four times in all, to read its title
                            // and the course and table titles that VirtualUrl turns into the
                            // client-lecture-detail link. Ordering uses the date text as stored.
                            var list = ui.List<eng_favorite>().AsEnumerable().OrderBy(r => r.date).Where(r => r.username.Equals(Extension.Decrypt(username, true))).Select(r => new { FavID = r.favorite_id, TestID = r.test_id, Title = ui.Get<eng_lecture>(t => t.lecture_id.Equals(r.lecture_id)).title, Url = Helper.VirtualUrl("client-lecture-detail", "cTitle", Helper.ConvertUnicodeToASCII(ui.Get<eng_lecture>(l => l.lecture_id.Equals(r.lecture_id)).eng_table.eng_course.title), "tTitle", Helper.ConvertUnicodeToASCII(ui.Get<eng_lecture>(l => l.lecture_id.Equals(r.lecture_id)).eng_table.title), "lectureId", r.lecture_id, "lTitle", Helper.ConvertUnicodeToASCII(ui.Get<eng_lecture>(t => t.lecture_id.Equals(r.lecture_id)).title)), Date = r.date }).ToList<object>();
                            ui.RenderWrite(list);
                            ui.Dispose();
                        }
                    }
                }
            }

            var list_test = context.Request["list_test"];
            if (!string.IsNullOrEmpty(list_test))
            {
                var username = context.Request["user"];
                if (!string.IsNullOrEmpty(username))
                {
                    var ui = new UILayer<EnglishModelDataContext>();
                    // Results are matched on the plain username, and each score is mapped to a
                    // label by Level. The test is fetched per result for both Title and the
                    // client-test-detail link.
                    var list = ui.List<eng_result>().AsEnumerable().OrderBy(r => r.date).Where(r => r.username.Equals(username)).Select(r => new { ID = r.id, TestID = r.test_id, Title = ui.Get<eng_test>(t => t.test_id.Equals(r.test_id)).title, Url = Helper.VirtualUrl("client-test-detail", "testId", r.test_id, "tTitle", Helper.ConvertUnicodeToASCII(ui.Get<eng_test>(t => t.test_id.Equals(r.test_id)).title)), Point = r.point.Value, Level = Level(r.point.Value), Date = r.date }).ToList<object>();
                    ui.RenderWrite(list);
                    ui.Dispose();
                }
            }

            var add_favorites = context.Request["add_favorites"];
            if (!string.IsNullOrEmpty(add_favorites))
            {
                var username = context.Request["user"];
                var lecture_id = context.Request["lecture_id"];
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(lecture_id))
                {
                    var bl = new BusinessLayer<EnglishModelDataContext>();
                    // A new favorite is written only when this lookup finds no match for the
                    // member and lecture.
                    var fav = bl.Get<eng_favorite>(r => r.username.Equals(username) && r.lecture_id.Equals(lecture_id));
                    if (fav == null)
                    {
                        // The date is stored as text from the server's local
                        // DateTime.Now.ToString.
                        var entity = new eng_favorite()
                        {
                            favorite_id = 0,
                            username = username,
                            lecture_id = Convert.ToInt32(lecture_id),
                            date = DateTime.Now.ToString()
                        };
                        bl.InsertOrUpdate(entity);
                        context.Response.Write("Success");
                        bl.Dispose();
                    }
                }
            }
            var create_test = context.Request["create_test"];
            if (!string.IsNullOrEmpty(create_test))
            {
                var username = context.Request["user"];
                if (!string.IsNullOrEmpty(username))
                {
                    var ui = new UILayer<EnglishModelDataContext>();
                    // Only the count of the member's existing tests is used, to number the new
                    // title: a member with two tests gets number 3.
                    var testIds = ui.List<eng_test>().Where(t => t.username.Equals(username)).Select(t => t.test_id).ToList();

                    var item = new eng_test();
                    item.title = "Đề thi số " + (testIds.Count + 1) + " của thành viên: " + username;
                    item.course_id = null;
                    item.username = username;
                    item.date = DateTime.Now.ToString();
                    item.orderby = 0;
                    item.active = true;
                    item.isrequest = true;
                    // The test must be saved first, because InsertOrUpdate returns the stored
                    // entity whose test_id every part below references.
                    var test = ui.InsertOrUpdate(item);

                    // Eight parts follow in one pattern, each holding random ids of a single
                    // question format as a comma-separated list. They take 10, 30, 10, 10, 40, 4,
                    // 7 and 4 ids, up to 115 in total. orderby 1 to 8 fixes the part order, and
                    // format picks the title and description.
                    var p1 = new eng_part();
                    p1.test_id = test.test_id;
                    p1.format = "Photos";
                    p1.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("Photos")).Select(q => q.question_id.ToString()).ToArray(), 10);
                    p1.title = PartTitle("Photos");
                    p1.description = PartDescription("Photos");
                    p1.orderby = 1;
                    p1.active = true;
                    ui.InsertOrUpdate(p1);

                    var p2 = new eng_part();
                    p2.test_id = test.test_id;
                    p2.format = "QuestionResponse";
                    p2.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("QuestionResponse")).Select(q => q.question_id.ToString()).ToArray(), 30);
                    p2.title = PartTitle("QuestionResponse");
                    p2.description = PartDescription("QuestionResponse");
                    p2.orderby = 2;
                    p2.active = true;
                    ui.InsertOrUpdate(p2);

                    var p3 = new eng_part();
                    p3.test_id = test.test_id;
                    p3.format = "Conversations";
                    p3.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("Conversations")).Select(q => q.question_id.ToString()).ToArray(), 10);
                    p3.title = PartTitle("Conversations");
                    p3.description = PartDescription("Conversations");
                    p3.orderby = 3;
                    p3.active = true;
                    ui.InsertOrUpdate(p3);

                    var p4 = new eng_part();
                    p4.test_id = test.test_id;
                    p4.format = "Talks";
                    p4.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("Talks")).Select(q => q.question_id.ToString()).ToArray(), 10);
                    p4.title = PartTitle("Talks");
                    p4.description = PartDescription("Talks");
                    p4.orderby = 4;
                    p4.active = true;
                    ui.InsertOrUpdate(p4);

                    var p5 = new eng_part();
                    p5.test_id = test.test_id;
                    p5.format = "IncompleteSentences";
                    p5.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("IncompleteSentences")).Select(q => q.question_id.ToString()).ToArray(), 40);
                    p5.title = PartTitle("IncompleteSentences");
                    p5.description = PartDescription("IncompleteSentences");
                    p5.orderby = 5;
                    p5.active = true;
                    ui.InsertOrUpdate(p5);

                    var p6 = new eng_part();
                    p6.test_id = test.test_id;
                    p6.format = "TextCompletion";
                    p6.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("TextCompletion")).Select(q => q.question_id.ToString()).ToArray(), 4);
                    p6.title = PartTitle("TextCompletion");
                    p6.description = PartDescription("TextCompletion");
                    p6.orderby = 6;
                    p6.active = true;
                    ui.InsertOrUpdate(p6);

                    var p7 = new eng_part();
                    p7.test_id = test.test_id;
                    p7.format = "ReadingComprehensionSingle";
                    p7.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("ReadingComprehensionSingle")).Select(q => q.question_id.ToString()).ToArray(), 7);
                    p7.title = PartTitle("ReadingComprehensionSingle");
                    p7.description = PartDescription("ReadingComprehensionSingle");
                    p7.orderby = 7;
                    p7.active = true;
                    ui.InsertOrUpdate(p7);

                    var p8 = new eng_part();
                    p8.test_id = test.test_id;
                    p8.format = "ReadingComprehensionDouble";
                    p8.question_id = RandomQuestion(ui.List<eng_question>().Where(q => q.format.Equals("ReadingComprehensionDouble")).Select(q => q.question_id.ToString()).ToArray(), 4);
                    p8.title = PartTitle("ReadingComprehensionDouble");
                    p8.description = PartDescription("ReadingComprehensionDouble");
                    p8.orderby = 8;
                    p8.active = true;
                    ui.InsertOrUpdate(p8);

                    // Success is written only after all eight parts have been passed to
                    // InsertOrUpdate.
                    context.Response.Write("Success");

                }
            }

            var show_test = context.Request["show_test"];
            if (!string.IsNullOrEmpty(show_test))
            {
                var username = context.Request["user"];
                if (!string.IsNullOrEmpty(username))
                {
                    var bl = new BusinessLayer<EnglishModelDataContext>();
                    // Only the member's tests with empty options are listed. Options is always
                    // false in the output, and each link is built from the test id and the
                    // ASCII-converted title.
                    var list = bl.List<eng_test>().AsEnumerable().Where(t => t.username == username).Where(t => string.IsNullOrEmpty(t.options)).Select(t => new {
                        Id = t.test_id,
                        Title = t.title,
                        IsRequest = t.isrequest,
                        Link = Helper.VirtualUrl("client-test-detail", "testId", t.test_id, "tTitle", Helper.ConvertUnicodeToASCII(t.title)),
                        Date = t.date,
                        Options = false
                    });
                    bl.RenderWrite(list);
                    bl.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps a format name to its part heading; an unrecognized format gives an empty string.
        /// </summary>
        string PartTitle(string format)
        {
            var title = string.Empty;
            switch (format)
            {
                case "Photos":
                    title = "Part 1: Photos";
                    break;
                case "QuestionResponse":
                    title = "Part 2: Question Response";
                    break;
                case "Conversations":
                    title = "Part 3: Conversations";
                    break;
                case "Talks":
                    title = "Part 4: Talks";
                    break;
                case "IncompleteSentences":
                    title = "Part 5: Incomplete Sentences";
                    break;
                case "TextCompletion":
                    title = "Part 6: Text Completion";
                    break;
                case "ReadingComprehensionSingle":
                    title = "Part 7.1: Reading Comprehension Single";
                    break;
                case "ReadingComprehensionDouble":
                    title = "Part 7.2: Reading Comprehension Double";
                    break;
            }
            return title;
        }

        /// <summary>
        /// Gives the instructions for a format. The last four formats share one text, and an
        /// unknown format gives an empty string.
        /// </summary>
        string PartDescription(string format)
        {
            var desc = string.Empty;
            switch (format)
            {
                case "Photos":
                    desc = "Choose the statements that best describe the pictures.";
                    break;
                case "QuestionResponse":
                    desc = "Listen to the question and choose the best response.";
                    break;
                case "Conversations":
                    desc = "Directions: You will hear some conversations between two people. You will be asked to answer three questions about what the speakers say in each conversation. Select the best response to each question and mark the letter (A), (B), (C) or (D) on your answer sheet. The conversation will be spoken only one time and will not be printed in your test book.";
                    break;
                case "Talks":
                    desc = "Directions:  you will hear some short talk; given by a single speaker. You will be asked to answer three questions about what the speaker says in each short talk. Select the best response to each question and mark the letter (A). (B), (C) or (D) on your answer sheet. The talks will be spoken only one time and will not be printed in your test book.";
                    break;
                case "IncompleteSentences":
                    desc = "Choose the best answer to each question.";
                    break;
                case "TextCompletion":
                    desc = "Choose the best answer to each question.";
                    break;
                case "ReadingComprehensionSingle":
                    desc = "Choose the best answer to each question.";
                    break;
                case "ReadingComprehensionDouble":
                    desc = "Choose the best answer to each question.";
                    break;
            }
            return desc;
        }

        /// <summary>The user_id of the member that the forms ticket names, or null when no one is signed in.</summary>
        int? SignedInUserId(System.Web.Security.FormsAuthenticationTicket ticket)
        {
            // No ticket means no member, so no database call is made.
            if (ticket == null) return null;
            var username = Extension.Encrypt(ticket.Name, true);
            using (var db = new CoreModelDataContext())
            {
                // Projecting to int? makes a name with no matching row return null instead of 0,
                // which callers treat as not signed in.
                return db.core_users.Where(u => u.username.Equals(username)).Select(u => (int?)u.user_id).SingleOrDefault();
            }
        }

        /// <summary>
        /// Turns a score into a label by testing ranges in order, each later match overwriting the
        /// earlier one. Because 500–550 fits both the second and the third range, 520 ends as
        /// Advanced. Scores below 300 or above 990 keep the Beginning text, and 600 gives Working
        /// proficiency.
        /// </summary>
        string Level(int point)
        {
            string text = "Beginning Level in English";
            if (point >= 300 && point <= 550)
                text = "Intermediate Level in English";
            if (point > 500 && point <= 590)
                text = "Advanced Level In English";
            if (point > 590 && point <= 730)
                text = "Working proficiency in English";
            if (point > 730 && point <= 875)
                text = "Proficiency in English";
            if (point > 875 && point <= 990)
                text = "Professional proficiency in English.";
            return text;
        }

        /// <summary>
        /// Picks up to count distinct entries of array in random order and joins them with commas.
        /// </summary>
        string RandomQuestion(string[] array, int count)
        {
            string str = string.Empty;

            List<string> list = new List<string>();
            Random rnd = new Random();

            if (array.Length > 0)
            {
                // The loop runs at most array.Length times, and the do-while redraws until it
                // lands on an entry not yet chosen. Example: array 4, 9, 15 with count 2 might
                // give 9,4, while count 10 returns all three in random order.
                for (int i = 0; i < array.Length; i++)
                {
                    string r;
                    do
                    {
                        r = array[rnd.Next(0, array.Length)];
                    } while (list.Contains(r));
                    if (list.Count < count)
                        list.Add(r);
                    else
                        break;
                }
            }

            // An empty array leaves the list empty, so an empty string is returned.
            if (list.Count > 0)
            {
                str = string.Join(",", list);
            }

            return str;
        }

        /// <summary>
        /// False tells ASP.NET not to reuse this instance for another request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Routing and request handling share this one object.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
