/*
 * Checks sign-in, sign-up and the public menu over HTTP with fresh Site sessions, comparing
 * handler replies as exact strings or parsed JSON. The tests cover admin login with a wrong and a
 * right password, and a direct .aspx path answering with the 404 text while its route serves the
 * page. They also cover a member's sign-up, login, menu data and logout, and a menu that lists
 * only the courses flagged ismenu.
 */
using System.Linq;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>Sign-in, sign-up and the site menu, through the handlers the pages call.</summary>
    public class SiteTests
    {
        [Fact]
        public void AdminSignsInWithTheSeedAndAWrongPasswordIsRefused()
        {
            var site = new Site();
            // The wrong password is tried first on the same session, so the success after it shows
            // a failed try doesn't block the next one.
            Assert.Equal("False", site.Post("admin/login/handler", "username", "admin", "password", "wrong", "remember", "false"));
            Assert.Equal("True", site.Post("admin/login/handler", "username", "admin", "password", "admin123", "remember", "false"));
        }

        [Fact]
        public void PagesAreReachedOnlyThroughTheirRoutes()
        {
            // The page's file path gets the site's own 404 body, while its route serves the login
            // form.
            Assert.Equal("<h1><font color=red>404: Not Found</font></h1>", new Site().Get("eng/login.aspx"));
            Assert.Contains("id=\"login\"", new Site().Get("dang-nhap"));
        }

        [Fact]
        public void MemberSignsUpThenSignsInAndOut()
        {
            var site = new Site();
            var name = Site.Unique("member");
            var user = Site.ToJson(new { username = name, password = "secret1", email = name + "@example.com" });
            Assert.Equal("Success", site.Post("eng/register/handler", "cmd", user));
            // A second sign-up with the same username is refused.
            Assert.Equal("Exist", site.Post("eng/register/handler", "cmd", user));

            // Member login goes through the master handler and answers Error or Success, where the
            // admin handler answers False or True.
            Assert.Equal("Error", site.Post("eng/master/handler", "login", "1", "username", name, "password", "wrong", "remember", "false"));
            Assert.Equal("Success", site.Post("eng/master/handler", "login", "1", "username", name, "password", "secret1", "remember", "false"));
            var menu = Site.Json(site.Get("eng/master/handler?master=1"));
            Assert.Equal(name, menu["username"]);
            Assert.Equal(name + "@example.com", menu["email"]);

            site.Get("eng/master/handler?logout=1");
            // After logout the username comes back as an empty string, not as a missing key.
            Assert.Equal("", Site.Json(site.Get("eng/master/handler?master=1"))["username"]);
        }

        [Fact]
        public void MenuListsActiveMenuCoursesMadeByTheAdmin()
        {
            var admin = Site.Admin();
            var shown = Site.Unique("Course ");
            var hidden = Site.Unique("Course ");
            // The course handler answers an add with "Success Full".
            Assert.Equal("Success Full", admin.Post("admin/english/course/handler", "add_course", Site.ToJson(new { title = shown, ismenu = true, active = true })));
            Assert.Equal("Success Full", admin.Post("admin/english/course/handler", "add_course", Site.ToJson(new { title = hidden, ismenu = false, active = true })));

            // The menu is read as an anonymous visitor, so it doesn't depend on the admin session.
            var courses = ((object[])Site.Json(new Site().Get("eng/master/handler?master=1"))["course"]).Cast<dynamic>().ToList();
            var item = courses.Single(c => c["title"] == shown);
            Assert.StartsWith("/khoa-hoc/", (string)item["url"]);
            // The course added with ismenu false must not appear, even though it is active.
            Assert.DoesNotContain(courses, c => c["title"] == hidden);
        }
    }
}
