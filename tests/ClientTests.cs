/*
 * Checks the public site's pages and eng handlers against content that the admin handlers create
 * first, mixing anonymous Site instances, a signed-in admin and freshly registered members. Member
 * registers and signs in a unique user, List unwraps the list array of an admin handler's reply,
 * and NewLecture chains AdminEnglishTests.NewCourse and NewTable with the question and lecture
 * handlers to build a lecture holding one question. Most tests give new content a unique title,
 * find its id by searching for that title, then fetch a page or handler by that id and assert on
 * HTML fragments or JSON fields. Many also call as a visitor or as another member and expect
 * Error, an empty reply or a redirect.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>The public site's pages and handlers, with content made through the admin handlers.</summary>
    public class ClientTests
    {
        /// <summary>
        /// Prefix shared by the English-content admin handlers; each call appends a handler path
        /// such as question/handler.
        /// </summary>
        const string H = "admin/english/";

        /// <summary>
        /// Registers a unique member with password pw1 and signs in on the same Site, so the
        /// returned Site carries that member's sign-in for later calls while name receives the
        /// generated user name.
        /// </summary>
        internal static Site Member(out string name)
        {
            name = Site.Unique("member");
            var site = new Site();
            Assert.Equal("Success", site.Post("eng/register/handler", "cmd", Site.ToJson(new { username = name, password = "pw1", email = name + "@localhost" })));
            Assert.Equal("Success", site.Post("eng/master/handler", "login", "1", "username", name, "password", "pw1", "remember", "false"));
            return site;
        }

        /// <summary>
        /// Posts call as name/value pairs and turns the list property of the JSON reply into
        /// dynamic rows, so callers can read fields by key.
        /// </summary>
        static dynamic[] List(Site admin, string handler, params string[] call)
        {
            return ((object[])Site.Json(admin.Post(handler, call))["list"]).Cast<dynamic>().ToArray();
        }

        /// <summary>A course, a table in it and an active lecture in the table with one Photos question; returns the lecture id.</summary>
        static int NewLecture(Site admin, string title, out string question)
        {
            // Each fixture gets its own course and table so parallel or repeated runs do not find
            // each other's rows.
            int courseId = AdminEnglishTests.NewCourse(admin, Site.Unique("Course "));
            int tableId = AdminEnglishTests.NewTable(admin, Site.Unique("Table "), courseId);
            question = Site.Unique("Photo ");
            // The stored answer is a capital B, yet a lowercase b is graded True later, so grading
            // ignores case.
            admin.Post(H + "question/handler", "add_question", Site.ToJson(new { title = question, format = "Photos", files = "", question = "Look: (a) (b)", answer = "B", explain = "b", active = true }));
            // Searching by the unique title yields exactly one row, whose id ties the question to
            // the lecture.
            int questionId = List(admin, H + "question/handler", "search_question", "1", "keyword", question).Single()["question_id"];
            admin.Post(H + "lecture/handler", "add_lecture", Site.ToJson(new { title = title, table_id = tableId, format = "Photos", question_array_id = new[] { questionId }, files = "", english = "one\ntwo", active = true }));
            // The out value is reused: from here it carries the question id as text, which callers
            // put into input names and answer payloads.
            question = questionId.ToString();
            return List(admin, H + "lecture/handler", "search_lecture", "1", "keyword", title).Single()["lecture_id"];
        }

        [Fact]
        public void HomePageHasTheMasterTemplatesTheSiteTitleAndHomeCourses()
        {
            var course = Site.Unique("Home course ");
            // orderby is the current UTC time in whole seconds taken modulo int.MaxValue, so it
            // fits in an int and grows from run to run until the modulo wraps.
            Site.Admin().Post(H + "course/handler", "add_course", Site.ToJson(new { title = course, ishome = true, orderby = (int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond % int.MaxValue), active = true }));
            var page = new Site().Get("trang-chu");
            Assert.Contains("<nav><ul id=\"menu\"></ul></nav>", page);
            Assert.Contains("<p id=\"info_company\">Trung tâm Anh ngữ</p>", page);
            // Carriage returns are stripped so the expected newline-and-tab title layout matches
            // whatever line endings the page uses.
            Assert.Contains("<title>\n\tTrung tâm Anh ngữ\n</title>", page.Replace("\r", ""));
            Assert.Contains(course, page);
            Assert.Contains("id=\"register\"", new Site().Get("dang-ky"));
            Assert.Contains("id=\"login\"", new Site().Get("dang-nhap"));
        }

        [Fact]
        public void MemberGetsAForgottenPasswordByMail()
        {
            string name;
            Member(out name);
            // The time is taken before the request, so MailTo only considers mail sent by the next
            // call.
            var before = DateTime.UtcNow.AddSeconds(-1);
            Assert.Equal("Success", new Site().Post("eng/master/handler", "forgetpassword", "1", "email", name + "@localhost"));
            var mail = Site.MailTo(name + "@localhost", before);
            // The mail must not contain pw1; the reset password is twelve hex digits in bold and
            // must sign the member in.
            Assert.DoesNotContain("pw1", mail);
            var password = System.Text.RegularExpressions.Regex.Match(mail, "<b>([0-9a-f]{12})</b>").Groups[1].Value;
            Assert.Equal("Success", new Site().Post("eng/master/handler", "login", "1", "username", name, "password", password, "remember", "false"));
            Assert.Equal("NotFound", new Site().Post("eng/master/handler", "forgetpassword", "1", "email", "nobody@localhost"));
        }

        [Fact]
        public void ContactMessageIsStoredForTheAdmin()
        {
            var text = Site.Unique("Hello ");
            Assert.Equal("Success", new Site().Post("eng/contact/handler", "cmd", Site.ToJson(new { fullname = "Lan", email = "lan@example.com", contents = text })));
            var admin = Site.Admin();
            var row = List(admin, "admin/contact/handler", "list_contact", "1").Single(c => c["contents"] == text);
            // datecontact is compared with today's local date in dd/MM/yyyy form.
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), row["datecontact"]);
            // Posting again with the row's contact_id must not add a second row with the original
            // text, which Assert.Single checks below.
            Assert.Equal("Success", new Site().Post("eng/contact/handler", "cmd", Site.ToJson(new { contact_id = row["contact_id"], contents = text + " again" })));
            Assert.Single(List(admin, "admin/contact/handler", "list_contact", "1"), c => c["contents"] == text);
        }

        [Fact]
        public void ProfileShowsAndChangesTheMembersData()
        {
            string name;
            var member = Member(out name);
            // A visitor without sign-in is redirected away from the profile page, while the
            // member's own Site gets the page.
            Assert.Equal(HttpStatusCode.Found, new Site().Response("thanh-vien/" + name + "/").StatusCode);
            Assert.Contains("Trang thành viên " + name, member.Get("thanh-vien/" + name + "/"));

            var profile = Site.Json(member.Post("eng/profile/handler", "view_profile", "1", "user", name));
            Assert.Equal(name + "@localhost", profile["email"]);
            int userId = profile["user_id"];
            Assert.Equal("Success", member.Post("eng/profile/handler", "change_profile", Site.ToJson(new { user_id = userId, fullname = "Nguyễn Lan", phone = "0123" })));
            // The spaces around the code are trimmed, as the profile later reads back VIP; the
            // reply is compared as literal text.
            Assert.Equal("Sucess", member.Post("eng/profile/handler", "active", "1", "user_id", userId.ToString(), "code", " VIP "));

            // Neither a visitor nor another member reads or changes this member's data.
            string otherName;
            var other = Member(out otherName);
            Assert.Equal("Error", new Site().Post("eng/profile/handler", "view_profile", "1", "user", name));
            Assert.Equal("Error", other.Post("eng/profile/handler", "change_pass", "1", "user", name, "password", "taken"));
            Assert.Equal("Error", other.Post("eng/profile/handler", "change_profile", Site.ToJson(new { user_id = userId, fullname = "Taken" })));
            // For active, the refusal is an empty reply rather than Error.
            Assert.Equal("", other.Post("eng/profile/handler", "active", "1", "user_id", userId.ToString(), "code", "TAKEN"));
            // Reading back as the member shows that the other member's attempts left the name and
            // code unchanged.
            profile = Site.Json(member.Post("eng/profile/handler", "view_profile", "1", "user", name));
            Assert.Equal("Nguyễn Lan", profile["fullname"]);
            Assert.Equal("VIP", profile["code"]);

            Assert.Equal("Success", member.Post("eng/profile/handler", "change_pass", "1", "user", name, "password", "pw2"));
            Assert.Equal("Success", new Site().Post("eng/master/handler", "login", "1", "username", name, "password", "pw2", "remember", "false"));
            // An unknown user name gives Error even to a signed-in member.
            Assert.Equal("Error", member.Post("eng/profile/handler", "view_profile", "1", "user", Site.Unique("nobody")));
        }

        [Fact]
        public void LecturePageGradesAnswersSavesFavouritesAndCountsViews()
        {
            var admin = Site.Admin();
            var title = Site.Unique("Lecture ");
            string question;
            int lectureId = NewLecture(admin, title, out question);

            // Only the lecture id segment matters here; c, t and l are arbitrary, and the page
            // still shows the title.
            var url = "khoa-hoc/c/t/" + lectureId + "/l.html";
            Assert.Contains("<h2>" + title + "</h2>", new Site().Get(url));
            // Together with the Get above, two anonymous views leave hit at 2 for the new lecture.
            new Site().Get(url);
            Assert.Equal(2, List(admin, H + "lecture/handler", "search_lecture", "1", "keyword", title).Single()["hit"]);

            // view_question renders the single question as HTML whose inputs are named key plus
            // the question id.
            var shown = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "view_question", "1", "Id", lectureId.ToString()))).Cast<dynamic>().Single();
            Assert.Contains("name=key" + question + " value=\"b\"", (string)shown["question"]);
            // result_question takes a JSON array of id and answer pairs and returns one graded row
            // per pair: b matches and a does not.
            var graded = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "result_question",
                Site.ToJson(new[] { new { question_id = question, answer = "b" } })))).Cast<dynamic>().Single();
            Assert.Equal("True", graded["result"]);
            graded = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "result_question",
                Site.ToJson(new[] { new { question_id = question, answer = "a" } })))).Cast<dynamic>().Single();
            Assert.Equal("False", graded["result"]);
            // With no answer the row still comes back, with an empty selected value and a False
            // result.
            graded = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "result_question",
                Site.ToJson(new[] { new { question_id = question } })))).Cast<dynamic>().Single();
            Assert.Equal("", graded["selected"]);
            Assert.Equal("False", graded["result"]);

            string name;
            var member = Member(out name);
            // Adding the same favourite twice answers Success and then an empty reply, and the
            // favourites list still holds the lecture once.
            Assert.Equal("Success", member.Post("eng/profile/handler", "add_favorites", "1", "user", name, "lecture_id", lectureId.ToString()));
            Assert.Equal("", member.Post("eng/profile/handler", "add_favorites", "1", "user", name, "lecture_id", lectureId.ToString()));
            Assert.Equal(title, ((object[])Site.Json(member.Post("eng/profile/handler", "lecture_favorites", "1", "user", name))).Cast<dynamic>().Single()["Title"]);
            // An anonymous comment gets an empty reply.
            Assert.Equal("", new Site().Post("eng/comment/handler", "cmd", Site.ToJson(new { contents = "Hay" })));
        }

        [Fact]
        public void LectureQuestionAndExcerciseWithoutFilesOrTextsAreShown()
        {
            var admin = Site.Admin();
            var title = Site.Unique("Bare ");
            // The question and first lecture carry no files field, and the second lecture no
            // format or questions, so the page must still render items missing those fields.
            admin.Post(H + "question/handler", "add_question", Site.ToJson(new { title = title, format = "Photos", question = "(a) (b)", answer = "a", active = true }));
            int questionId = List(admin, H + "question/handler", "search_question", "1", "keyword", title).Single()["question_id"];
            // level is sent with a trailing space; the page shows it after the next lecture's
            // link.
            admin.Post(H + "lecture/handler", "add_table", Site.ToJson(new { title = title, course_id = AdminEnglishTests.NewCourse(admin, Site.Unique("Course ")), level = "Beginning ", files = "", active = true }));
            int tableId = List(admin, H + "lecture/handler", "search_table", "1", "keyword", title).Single()["table_id"];
            admin.Post(H + "lecture/handler", "add_lecture", Site.ToJson(new { title = title, table_id = tableId, format = "Photos", question_array_id = new[] { questionId }, active = true }));
            admin.Post(H + "lecture/handler", "add_lecture", Site.ToJson(new { title = title + " next", table_id = tableId, files = "", active = true }));
            // Two lectures share the title prefix, so matching the exact title picks the first
            // one.
            int lectureId = List(admin, H + "lecture/handler", "search_lecture", "1", "keyword", title).Single(l => l["title"] == title)["lecture_id"];
            admin.Post(H + "excercise/handler", "add_excercise", Site.ToJson(new { title = title, lecture_id = lectureId, question = "(a) (b)", answer = "a", active = true }));

            var page = new Site().Get("khoa-hoc/c/t/" + lectureId + "/l.html");
            Assert.Contains("<h2>" + title + "</h2>", page);
            Assert.Contains(title + " next</a> Beginning", page);
            // Each endpoint returns exactly one item, even though the question and exercise were
            // saved without files.
            Assert.Single((object[])Site.Json(new Site().Post("eng/lecture/handler", "view_question", "1", "Id", lectureId.ToString())));
            Assert.Single((object[])Site.Json(new Site().Post("eng/lecture/handler", "view_excercise", "1", "Id", lectureId.ToString())));
        }

        [Fact]
        public void ExcercisesOfALectureAreGraded()
        {
            var admin = Site.Admin();
            string question;
            int lectureId = NewLecture(admin, Site.Unique("Lecture "), out question);
            var title = Site.Unique("Ex ");
            // Braces mark am as the gap, and the stored answer has spaces and capitals; the plain
            // am sent later is graded True, so grading ignores both.
            admin.Post(H + "excercise/handler", "add_excercise", Site.ToJson(new { title = title, lecture_id = lectureId, question = "I {am} here", answer = " AM ", files = "", active = true }));
            // view_excercise renders the braced gap as a text input.
            var shown = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "view_excercise", "1", "Id", lectureId.ToString()))).Cast<dynamic>().Single();
            Assert.Contains("type=\"text\"", (string)shown["question"]);
            // result_excercise takes the answer array plus the lecture Id.
            var graded = ((object[])Site.Json(new Site().Post("eng/lecture/handler", "result_excercise",
                Site.ToJson(new[] { new { excercise_id = (string)shown["excercise_id"], answer = "am" } }), "Id", lectureId.ToString()))).Cast<dynamic>().Single();
            Assert.Equal("True", graded["result"]);
        }

        [Fact]
        public void CourseAndTablePagesListTheirTablesLecturesAndTests()
        {
            var admin = Site.Admin();
            var courseTitle = Site.Unique("Course ");
            int courseId = AdminEnglishTests.NewCourse(admin, courseTitle);
            var tableTitle = Site.Unique("Table ");
            int tableId = AdminEnglishTests.NewTable(admin, tableTitle, courseId);
            var lecture = Site.Unique("Lecture ");
            admin.Post(H + "lecture/handler", "add_lecture", Site.ToJson(new { title = lecture, table_id = tableId, files = "", active = true }));
            var test = Site.Unique("Test ");
            // The test is tied to the course, so the course page lists it beside the table.
            admin.Post(H + "test/handler", "add_test", Site.ToJson(new { title = test, course_id = courseId, active = true }));

            // Course and table pages are found by their numeric segment; the x and y slugs are
            // arbitrary.
            var page = new Site().Get("khoa-hoc/" + courseId + "/x.html");
            Assert.Contains("<h2>" + courseTitle + "</h2>", page);
            Assert.Contains(tableTitle + "</a>", page);
            Assert.Contains(test + "</a>", page);
            Assert.Contains(lecture + "</a>", new Site().Get("khoa-hoc/x/" + tableId + "/y.html"));
        }

        [Fact]
        public void MemberTakesTheirOwnTestAndTheResultIsSaved()
        {
            string name;
            var member = Member(out name);
            // create_test makes one test for the member, which show_test then returns as a single
            // row.
            Assert.Equal("Success", member.Post("eng/profile/handler", "create_test", "1", "user", name));
            var test = ((object[])Site.Json(member.Post("eng/profile/handler", "show_test", "1", "user", name))).Cast<dynamic>().Single();
            string id = test["Id"].ToString();
            // The test page redirects a visitor and shows the member's heading with the test
            // number and name.
            Assert.Equal(HttpStatusCode.Found, new Site().Response("bai-thi/" + id + "/x.html").StatusCode);
            Assert.Contains("Đề thi số 1 của thành viên: " + name, member.Get("bai-thi/" + id + "/x.html"));

            var listen = Site.Json(member.Post("eng/test/handler", "view_test_listen", "1", "Id", id));
            // The listening part of a member test holds four items.
            Assert.Equal(4, ((object[])listen["listen"]).Length);
            // Saving without sign-in gives an empty reply and stores nothing, so only the member's
            // 600 is listed afterwards.
            Assert.Equal("", new Site().Post("eng/test/handler", "saveresult", "1", "Id", id, "user", name, "point", "990"));
            Assert.Equal("Save", member.Post("eng/test/handler", "saveresult", "1", "Id", id, "user", name, "point", "600"));
            var result = ((object[])Site.Json(member.Post("eng/profile/handler", "list_test", "1", "user", name))).Cast<dynamic>().Single();
            // list_test reports the one saved score together with a level name for it.
            Assert.Equal(600, result["Point"]);
            Assert.Equal("Working proficiency in English", result["Level"]);
            // Once the result is saved, show_test lists no pending test.
            Assert.Empty((object[])Site.Json(member.Post("eng/profile/handler", "show_test", "1", "user", name)));
        }

        [Fact]
        public void TestAnswersAreScoredAgainstTheStoredAnswers()
        {
            var admin = Site.Admin();
            string question;
            NewLecture(admin, Site.Unique("Lecture "), out question);
            var test = Site.Unique("Test ");
            // This test is added without a course, and its page still opens for a visitor.
            admin.Post(H + "test/handler", "add_test", Site.ToJson(new { title = test, active = true }));
            int testId = List(admin, H + "test/handler", "list_test", "1").Single(t => t["title"] == test)["test_id"];
            Assert.Contains(test, new Site().Get("bai-thi/" + testId + "/x.html"));
            // showresult scores by question id against the stored answer: b for the NewLecture
            // question is True, and the question field is "1".
            var scored = ((object[])Site.Json(new Site().Post("eng/test/handler", "showresult",
                Site.ToJson(new[] { new { question_id = question, answer = "b" } }), "Id", testId.ToString()))).Cast<dynamic>().Single();
            Assert.Equal("True", scored["result"]);
            Assert.Equal("1", scored["question"]);
        }

        [Fact]
        public void QuestionPopUpShowsTheQuestionAndEchoesTheAnswers()
        {
            string question;
            NewLecture(Site.Admin(), Site.Unique("Lecture "), out question);
            // The pop-up URL joins the question id and 1 with an underscore; the page renders
            // option a as an input named key plus the id.
            Assert.Contains("name=key" + question + " value=\"a\"", new Site().Get("trang-chu/xem-cau-hoi/" + question + "_1"));
            var echoed = Site.ToJson(new[] { new { question_id = question, answer = "a" } });
            // The question handler returns the posted result JSON unchanged.
            Assert.Equal(echoed, new Site().Post("eng/question/handler", "result", echoed));
        }

        [Fact]
        public void TeachersTopAndScheduleShowActiveItems()
        {
            var admin = Site.Admin();
            var teacher = Site.Unique("Teacher ");
            // Newlines in a description are shown as </br> on the teachers page.
            admin.Post(H + "teacher/handler", "add_teacher", Site.ToJson(new { fullname = teacher, description = "line1\nline2", active = true }));
            int id = ((object[])Site.Json(admin.Post(H + "teacher/handler", "list_teacher", "1"))["list"]).Cast<dynamic>().Single(t => t["fullname"] == teacher)["id"];
            Assert.Contains(teacher + "</a>", new Site().Get("giao-vien"));
            Assert.Contains("line1</br>line2", new Site().Get("giao-vien"));
            var plain = Site.Unique("Teacher ");
            // A teacher with no description must still be listed.
            admin.Post(H + "teacher/handler", "add_teacher", Site.ToJson(new { fullname = plain, active = true }));
            Assert.Contains(plain + "</a>", new Site().Get("giao-vien"));
            // The teacher's own page is found by the id read from list_teacher.
            Assert.Contains("<h2>" + teacher + "</h2>", new Site().Get("giao-vien/" + id));
            Assert.Contains(teacher, new Site().Get("top"));

            var schedule = Site.Unique("Schedule ");
            // On the schedule page, the title heading is followed by its end date in a paragraph.
            admin.Post(H + "schedule/handler", "add_schedule", Site.ToJson(new { title = schedule, endate = "01/02/2027", active = true }));
            Assert.Contains("<h3>" + schedule + "</h3><p> - 01/02/2027</p>", new Site().Get("thoi-khoa-bieu"));
        }

        [Fact]
        public void VisitorRegistersForAClassShownToTheAdmin()
        {
            var admin = Site.Admin();
            var classroom = Site.Unique("Class ");
            admin.Post(H + "classroom/handler", "add_classroom", Site.ToJson(new { title = classroom, code = "C1", active = true }));
            int id = List(admin, H + "classroom/handler", "list_classroom", "1").Single(c => c["title"] == classroom)["classroom_id"];
            // The classroom appears on the public page as an option whose value is its id.
            Assert.Contains("<option value=" + id + ">" + classroom + "</option>", new Site().Get("khai-giang"));

            var name = Site.Unique("Student ");
            Assert.Equal("Success", new Site().Post("eng/classroom/handler", "cmd", Site.ToJson(new { classroom_id = id, fullname = name, phone = "0900" })));
            var row = List(admin, H + "classroom/handler", "list_register", "1").Single(r => r["fullname"] == name);
            Assert.Equal(id, row["classroom_id"]);
            // The registration row keeps the classroom id and today's local date in dd/MM/yyyy
            // form.
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), row["date"]);

            // Reposting with register_id must not add a second row with the original name.
            Assert.Equal("Success", new Site().Post("eng/classroom/handler", "cmd", Site.ToJson(new { register_id = row["register_id"], fullname = name + " again" })));
            Assert.Single(List(admin, H + "classroom/handler", "list_register", "1"), r => r["fullname"] == name);
            // An empty payload gets an empty reply.
            Assert.Equal("", new Site().Post("eng/classroom/handler", "cmd", ""));
        }

        [Fact]
        public void NewsCategoryAndIntroductionPagesShowTheirItems()
        {
            var admin = Site.Admin();
            var category = Site.Unique("Category ");
            // options news with ismenu true puts the category into the master menu's news list,
            // which is checked below.
            admin.Post("admin/category/handler", "add_category", Site.ToJson(new { title = category, options = "news", ismenu = true, active = true }));
            int categoryId = List(admin, "admin/category/handler", "list_category", "1").Single(c => c["title"] == category)["category_id"];
            var news = Site.Unique("News ");
            admin.Post("admin/news/handler", "add_news", Site.ToJson(new { title = news, category_id = categoryId, contents = "<p>body</p>", active = true }));
            int newsId = List(admin, "admin/news/handler", "search_news", "1", "keyword", news).Single()["news_id"];

            Assert.Contains("<h2>" + news + "</h2>", new Site().Get("tin-tuc/" + newsId + "/x.html"));
            Assert.Contains(category + "</a>", new Site().Get("tin-tuc/" + newsId + "/x.html"));
            Assert.Contains(news + "</a>", new Site().Get("danh-muc-tin/" + categoryId + "/x.html"));
            // The same category id also lists its news on this second page route.
            Assert.Contains(news + "</a>", new Site().Get("trung-tam/" + categoryId + "/x.html"));
            // master=1 returns the menu as JSON; the category's Url starts with /trung-tam/
            // followed by its id.
            var menu = ((object[])Site.Json(new Site().Get("eng/master/handler?master=1"))["news"]).Cast<dynamic>();
            Assert.Contains(menu, c => c["Title"] == category && ((string)c["Url"]).StartsWith("/trung-tam/" + categoryId + "/"));

            var introduction = Site.Unique("About ");
            admin.Post("admin/introduction/handler", "add_introduction", Site.ToJson(new { title = introduction, contents = "Us", active = true }));
            int introductionId = List(admin, "admin/introduction/handler", "search_introduction", "1", "keyword", introduction).Single()["introduction_id"];
            // The introduction page is found by the id read from search_introduction.
            Assert.Contains("<h2>" + introduction + "</h2>", new Site().Get("gioi-thieu/" + introductionId + "/x.html"));
        }
    }
}
