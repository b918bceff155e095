/*
 * Drives the admin membership handler over HTTP as a signed-in admin and checks each reply, either
 * as an exact string or as parsed JSON. One test creates a role with two modules and reads it
 * back. It then gives that role to a new user and checks that the user's admin menu links only to
 * those modules' pages. The other test takes a user through creation, duplicate refusal, search, a
 * save that keeps the password, locking and deletion. Names come from Site.Unique, so repeated
 * runs against the same site don't collide.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>Admin users and roles through admin/membership/handler.</summary>
    public class MembershipTests
    {
        [Fact]
        public void RoleModulesDecideTheMenuOfItsUsers()
        {
            var admin = Site.Admin();
            var role = Site.Unique("Role ");
            // add_role takes the whole role as one JSON form field named after the command, and
            // these module ids are the ones checked below.
            Assert.Equal("Success", admin.Post("admin/membership/handler", "add_role",
                Site.ToJson(new { name = role, module_array = new[] { "admin_core_news", "admin_english_course" } })));
            // add_role does not return the new id, so the role is found by its unique name in the
            // list; Single fails if zero or two roles match.
            var roles = ((object[])Site.Json(admin.Post("admin/membership/handler", "list_role", "1"))["list"]).Cast<dynamic>();
            int roleId = roles.Single(r => r["name"] == role)["role_id"];

            var view = Site.Json(admin.Post("admin/membership/handler", "view_role", "1", "Id", roleId.ToString()));
            var modules = ((object[])view["module"]).Cast<dynamic>().ToList();
            // view_role lists every module with a check flag, and only the two chosen ones should
            // be checked, in the reply's order.
            Assert.Equal(new[] { "admin_core_news", "admin_english_course" }, modules.Where(m => m["check"]).Select(m => (string)m["id"]).ToArray());
            // Modules the role didn't get are still listed with their titles.
            Assert.Contains(modules, m => m["id"] == "admin_core_category" && m["title"] == "Danh mục");

            var name = Site.Unique("editor");
            Assert.Equal("Success", admin.Post("admin/membership/handler", "add_user",
                Site.ToJson(new { username = name, password = "pw", email = name + "@localhost", role_id = roleId, isadmin = true, active = true })));
            // A fresh Site has its own cookie jar, so the editor's session is kept apart from the
            // admin's.
            var editor = new Site();
            Assert.Equal("True", editor.Post("admin/login/handler", "username", name, "password", "pw", "remember", "false"));
            // Each match fills only one of the two groups, either a plain link or a dropdown
            // toggle's href, so joining them gives that match's link.
            var menu = Regex.Matches(editor.Get("admin"), "<li><a href=([^>]+)>|class=\"dropdown-toggle\" href=([^>]+)>").Cast<Match>()
                .Select(m => m.Groups[1].Value + m.Groups[2].Value).ToArray();
            // Exact count and order, so no other admin page is reachable from this role's menu.
            Assert.Equal(new[] { "/admin/news", "/admin/english/course" }, menu);
        }

        [Fact]
        public void UserIsAddedFoundLockedAndDeletedAndANameTakenIsRefused()
        {
            var admin = Site.Admin();
            var name = Site.Unique("member");
            var user = Site.ToJson(new { username = name, password = "pw", email = name + "@example.com", role_id = 1, isadmin = true, active = true });
            Assert.Equal("Success", admin.Post("admin/membership/handler", "add_user", user));
            // The same user posted again without a user_id is refused by its username.
            Assert.Equal("Exist", admin.Post("admin/membership/handler", "add_user", user));

            // Each call runs the search again and sees the user's current state; SingleOrDefault
            // gives null once the user is gone and throws if more than one row matches.
            System.Func<dynamic> found = () => ((object[])Site.Json(admin.Post("admin/membership/handler", "search", "1", "keyword", name))["list"]).Cast<dynamic>().SingleOrDefault();
            var row = found();
            Assert.Equal(name + "@example.com", row["email"]);
            Assert.True(row["active"]);
            // Signing in through a separate Site proves the password without touching the admin's
            // session.
            Assert.Equal("True", new Site().Post("admin/login/handler", "username", name, "password", "pw", "remember", "false"));
            string id = row["user_id"].ToString();

            // No reply carries the password, and saving the viewed user back with an empty one keeps it.
            var viewed = Site.Json(admin.Post("admin/membership/handler", "view_user", "1", "Id", id))["user"];
            Assert.False(((IDictionary<string, object>)row).ContainsKey("password") || ((IDictionary<string, object>)viewed).ContainsKey("password"));
            // With user_id set, add_user updates the existing user, so the reply is Success rather
            // than Exist.
            Assert.Equal("Success", admin.Post("admin/membership/handler", "add_user", Site.ToJson(new { user_id = row["user_id"], username = name, password = "", email = name + "@example.com", role_id = 1, isadmin = true, active = true })));
            Assert.Equal("True", new Site().Post("admin/login/handler", "username", name, "password", "pw", "remember", "false"));

            // The id is sent as the field value, and the reply carries paging data for the list
            // page; here the call turns active from true to false.
            var reply = Site.Json(admin.Post("admin/membership/handler", "lockunlock_user", id, "page", "1"));
            Assert.True(reply["totalPage"] >= 1);
            Assert.False(found()["active"]);
            Assert.Equal("False", new Site().Post("admin/login/handler", "username", name, "password", "pw", "remember", "false"));

            // The delete reply is ignored, and the empty search is the check.
            admin.Post("admin/membership/handler", "delete_user", id, "page", "1");
            Assert.Null(found());
        }
    }
}
