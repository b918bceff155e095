/*
 * Drives the English admin handlers under H end to end with the admin client, mostly through the
 * shared walk in AdminContentTests. It adds checks for what only some handlers do: the table tree
 * and its search, level bands from a saved result, codes keyed by their text, test parts, and a
 * schedule whose date survives a view and save. NewCourse and NewTable build fixtures in order,
 * since a lecture needs a table and a table needs a course. Expected replies differ by handler,
 * Success or Success Full, and are given per call.
 */
using System.Linq;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>The English admin handlers: courses, tables and lectures, exercises, questions, levels, codes,
    /// tests and parts, classrooms and registrations, timetable, schedule, teachers.</summary>
    public class AdminEnglishTests
    {
        const string H = "admin/english/";

        /// <summary>
        /// call is alternating field names and values; the reply's list comes back as dynamic rows.
        /// </summary>
        static dynamic[] List(Site admin, string handler, params string[] call)
        {
            return ((object[])Site.Json(admin.Post(H + handler + "/handler", call))["list"]).Cast<dynamic>().ToArray();
        }

        internal static int NewCourse(Site admin, string title)
        {
            admin.Post(H + "course/handler", "add_course", Site.ToJson(new { title = title, ismenu = true, active = true }));
            // The unpaged list is searched by title, and Single fails if the title is found twice,
            // so callers pass a unique one.
            return List(admin, "course", "list_course", "1").Single(c => c["title"] == title)["course_id"];
        }

        internal static int NewTable(Site admin, string title, int courseId, int? parent = null)
        {
            // Tables are added through the lecture handler; a null parent makes a top-level table.
            Assert.Equal("Success Full", admin.Post(H + "lecture/handler", "add_table",
                Site.ToJson(new { title = title, course_id = courseId, parent = parent, level = "Beginning", files = "", active = true })));
            // Single needs the keyword search to return only this table.
            return List(admin, "lecture", "search_table", "1", "keyword", title).Single()["table_id"];
        }

        [Fact]
        public void Courses()
        {
            AdminContentTests.AddViewListLockDelete(H + "course/handler", "course", "course_id", "title", "Success Full", v => new { title = v, active = true });
        }

        [Fact]
        public void TablesFormATreeFoundBySearchAndDeletedWithTheirChildren()
        {
            var admin = Site.Admin();
            var course = Site.Unique("Course ");
            int courseId = NewCourse(admin, course);
            var root = Site.Unique("Table ");
            int rootId = NewTable(admin, root, courseId);
            int childId = NewTable(admin, Site.Unique("Table "), courseId, rootId);

            // The lower-case keyword must still find titles that begin with Table.
            var child = List(admin, "lecture", "search_table", "1", "keyword", "table").Single(t => t["table_id"] == childId);
            Assert.Equal(course, child["courses"]);
            // The child's table column is its path: a link to the root's edit page with the root's
            // title.
            Assert.Contains("/admin/english/table/edit/" + rootId + ">" + root + "</a>", (string)child["table"]);
            var view = Site.Json(admin.Post(H + "lecture/handler", "view_table", "1", "Id", childId.ToString()));
            Assert.Equal(rootId, view["table"]["parent"]);
            // The view offers the levels as choices, with the saved one checked.
            Assert.Contains(((object[])view["level"]).Cast<dynamic>(), l => l["id"] == "Beginning" && l["check"]);

            admin.Post(H + "lecture/handler", "lockunlock_table", rootId.ToString(), "page", "1");
            Assert.False(List(admin, "lecture", "search_table", "1", "keyword", root).Single()["active"]);
            admin.Post(H + "lecture/handler", "delete_table", rootId.ToString(), "page", "1");
            // Deleting the root must remove its child too.
            Assert.DoesNotContain(List(admin, "lecture", "search_table", "1", "keyword", "table"), t => t["table_id"] == childId || t["table_id"] == rootId);
        }

        [Fact]
        public void Lectures()
        {
            var admin = Site.Admin();
            // A lecture needs a table, and a table needs a course, so both are made first.
            int tableId = NewTable(admin, Site.Unique("Table "), NewCourse(admin, Site.Unique("Course ")));
            AdminContentTests.AddViewListLockDelete(H + "lecture/handler", "lecture", "lecture_id", "title", "Success Full",
                v => new { title = v, table_id = tableId, format = "Photos", question_array_id = new[] { 1, 2 }, files = "a.mp3", active = true }, paged: true);
        }

        [Fact]
        public void Excercises()
        {
            var admin = Site.Admin();
            var lecture = Site.Unique("Lecture ");
            int tableId = NewTable(admin, Site.Unique("Table "), NewCourse(admin, Site.Unique("Course ")));
            admin.Post(H + "lecture/handler", "add_lecture", Site.ToJson(new { title = lecture, table_id = tableId, files = "", active = true }));
            // The lecture's key is found through search_lecture by its unique title.
            int lectureId = List(admin, "lecture", "search_lecture", "1", "keyword", lecture).Single()["lecture_id"];
            AdminContentTests.AddViewListLockDelete(H + "excercise/handler", "excercise", "excercise_id", "title", "Success",
                v => new { title = v, lecture_id = lectureId, answer = "a", active = true }, paged: true);
        }

        [Fact]
        public void Questions()
        {
            AdminContentTests.AddViewListLockDelete(H + "question/handler", "question", "question_id", "title", "Success",
                v => new { title = v, format = "Photos", files = "", question = "(a) (b)", answer = "a", active = true }, paged: true);
        }

        [Fact]
        public void LevelsShowTheBandOfASavedResult()
        {
            var admin = Site.Admin();
            string member;
            // Member gives a second client and, through the out argument, its user name.
            var taker = ClientTests.Member(out member);
            // The test is titled with the member's name and owned by it, so it can be found again
            // in the list.
            admin.Post(H + "test/handler", "add_test", Site.ToJson(new { title = member, isrequest = true, username = member, active = true }));
            int testId = List(admin, "test", "list_test", "1").Single(t => t["title"] == member)["test_id"];
            // The member saves a result of 560 points for that test. The checks below expect it to
            // fall in the Advanced band and not in Intermediate.
            Assert.Equal("Save", taker.Post("eng/test/handler", "saveresult", "1", "Id", testId.ToString(), "user", member, "point", "560"));

            var row = List(admin, "level", "search", "1", "keyword", member).Single();
            Assert.Equal("Advanced Level In English", row["level"]);
            Assert.Contains(List(admin, "level", "select", "Advanced"), r => r["username"] == member);
            Assert.DoesNotContain(List(admin, "level", "select", "Intermediate"), r => r["username"] == member);
            // The paged level list shows the member as well.
            Assert.Contains(List(admin, "level", "list", "1", "page", "1"), r => r["username"] == member);
        }

        [Fact]
        public void CodesAreKeyedByTheirTextSoSavingAgainUpdates()
        {
            var admin = Site.Admin();
            var code = Site.Unique("CODE");
            // Code handler calls are named add, view, list and delete with no entity suffix, so
            // the shared walk does not fit.
            Assert.Equal("Success", admin.Post(H + "code/handler", "add", Site.ToJson(new { code = code, title = "first" })));
            // A second add with the same code text must update the first row, not add another.
            Assert.Equal("Success", admin.Post(H + "code/handler", "add", Site.ToJson(new { code = code, title = "second" })));
            Assert.Single(List(admin, "code", "list", "1"), c => c["code"] == code);
            Assert.Equal("second", Site.Json(admin.Post(H + "code/handler", "view", "1", "Id", code))["code"]["title"]);
            // Delete answers with the list, which must no longer hold the code.
            Assert.DoesNotContain(((object[])Site.Json(admin.Post(H + "code/handler", "delete", code))["list"]).Cast<dynamic>(), c => c["code"] == code);
        }

        [Fact]
        public void TestsAndTheirParts()
        {
            var admin = Site.Admin();
            AdminContentTests.AddViewListLockDelete(H + "test/handler", "test", "test_id", "title", "Success", v => new { title = v, isrequest = false, active = true });

            var test = Site.Unique("Test ");
            admin.Post(H + "test/handler", "add_test", Site.ToJson(new { title = test, active = true }));
            int testId = List(admin, "test", "list_test", "1").Single(t => t["title"] == test)["test_id"];
            var part = Site.Unique("Part ");
            // Question ids go in as an array and are listed joined by commas.
            Assert.Equal("Success", admin.Post(H + "test/handler", "add_part", Site.ToJson(new { title = part, test_id = testId, format = "Photos", question_array_id = new[] { 3, 4, 5 }, active = true })));
            var row = List(admin, "test", "search_part", "1", "keyword", part).Single();
            Assert.Equal(test, row["test"]);
            Assert.Equal("3,4,5", row["question_id"]);
            // The paged part list reports its page count in totalPage.
            var pages = Site.Json(admin.Post(H + "test/handler", "list_part", "1", "page", "1"));
            Assert.True(pages["totalPage"] >= 1);
        }

        [Fact]
        public void ClassroomsAndRegistrations()
        {
            AdminContentTests.AddViewListLockDelete(H + "classroom/handler", "classroom", "classroom_id", "title", "Success", v => new { title = v, active = true });
            // The classroom handler serves registrations too, with their own key, field and reply.
            AdminContentTests.AddViewListLockDelete(H + "classroom/handler", "register", "register_id", "fullname", "Success Full", v => new { fullname = v, active = true });
        }

        [Fact]
        public void Timetable()
        {
            AdminContentTests.AddViewListLockDelete(H + "tabletime/handler", "tabletime", "tabletime_id", "title", "Success Full", v => new { title = v, triday = "Toeic", active = true });
        }

        [Fact]
        public void ScheduleKeepsItsEndDateWhenWhatWasViewedIsSaved()
        {
            var admin = Site.Admin();
            AdminContentTests.AddViewListLockDelete(H + "schedule/handler", "schedule", "schedule_id", "title", "Success", v => new { title = v, active = true });

            var title = Site.Unique("Schedule ");
            // The end date is posted as day/month/year text.
            admin.Post(H + "schedule/handler", "add_schedule", Site.ToJson(new { title = title, endate = "31/12/2026", active = true }));
            int id = List(admin, "schedule", "list_schedule", "1").Single(s => s["title"] == title)["schedule_id"];
            var viewed = Site.Json(admin.Post(H + "schedule/handler", "view_schedule", "1", "Id", id.ToString()))["schedule"];
            // What the view returned is posted back unchanged as an edit. The list must still show
            // the same end date.
            admin.Post(H + "schedule/handler", "add_schedule", Site.ToJson(viewed));
            Assert.Equal("31/12/2026", List(admin, "schedule", "list_schedule", "1").Single(s => s["title"] == title)["endate"]);
        }

        [Fact]
        public void Teachers()
        {
            // Teachers are keyed by id, not by a key named after the entity.
            AdminContentTests.AddViewListLockDelete(H + "teacher/handler", "teacher", "id", "fullname", "Success", v => new { fullname = v, description = "", active = true });
        }

        [Fact]
        public void PracticePagesOpen()
        {
            var admin = Site.Admin();
            // Each practice page, from add to the edit and view of record 1, must render its
            // heading for the admin.
            foreach (var page in new[] { "admin/english/practice", "admin/english/practice/add", "admin/english/practice/edit/1", "admin/english/practice/view/1" })
                Assert.Contains("<h2>Thực hành</h2>", admin.Get(page));
        }
    }
}
