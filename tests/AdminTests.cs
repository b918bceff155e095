/*
 * Drives the admin back end over HTTP through Site instances: each test either signs in with
 * Site.Admin() or uses a fresh Site with no sign-in, posts named fields to an admin handler, and
 * asserts on the reply text, the parsed JSON or the files on disk. The tests share one live site
 * and its data, so new names come from Site.Unique to keep each run's rows apart. NewAdmin creates
 * the staff accounts that the password tests then sign in as. The file test writes real files
 * under Site.Root/src and removes its own folder at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>The admin back end's own jobs: master page, sign-out, passwords, dashboard, settings, files.</summary>
    public class AdminTests
    {
        /// <summary>
        /// Posts add_user with a JSON object and returns the handler's reply, which callers expect
        /// to be Success. The email is derived from the name so the mail tests can find it later,
        /// and isadmin with role_id 1 marks the account for the back end.
        /// </summary>
        static string NewAdmin(Site admin, string name, string password)
        {
            return admin.Post("admin/membership/handler", "add_user",
                Site.ToJson(new { username = name, password = password, email = name + "@localhost", role_id = 1, isadmin = true, active = true }));
        }

        [Fact]
        public void MasterPageShowsTheUserAndMenuAndSignOutSendsToLogin()
        {
            // A new Site carries no sign-in, so the admin page must answer 302 Found to the login
            // page instead of rendering.
            var visitor = new Site().Response("admin");
            Assert.Equal(HttpStatusCode.Found, visitor.StatusCode);
            Assert.Equal("/admin/login", visitor.Headers.Location.OriginalString);

            var admin = Site.Admin();
            var page = admin.Get("admin");
            Assert.Contains("<b>admin</b>", page);
            Assert.Contains("href=/admin/english/course>", page);
            // The logout reply is the word logout; afterwards the same Site is redirected again,
            // which shows the sign-in was dropped from that client.
            Assert.Equal("logout", admin.Post("admin/login/handler", "logout", "1"));
            Assert.Equal(HttpStatusCode.Found, admin.Response("admin").StatusCode);
        }

        [Fact]
        public void ForgottenPasswordIsMailedAndAnUnknownAddressIsNotFound()
        {
            var admin = Site.Admin();
            var name = Site.Unique("staff");
            Assert.Equal("Success", NewAdmin(admin, name, "pw-" + name));
            // The time is taken before the request, so Site.MailTo is asked only for mail sent by
            // the next call.
            var before = DateTime.UtcNow.AddSeconds(-1);
            Assert.Equal("Success", new Site().Post("admin/login/handler", "forgetpassword", "1", "email", name + "@localhost"));
            var mail = Site.MailTo(name + "@localhost", before);
            // The mail must not echo the password set at creation; the new one is read as the
            // twelve lowercase hex characters inside b tags.
            Assert.DoesNotContain("pw-" + name, mail);
            var password = System.Text.RegularExpressions.Regex.Match(mail, "<b>([0-9a-f]{12})</b>").Groups[1].Value;
            Assert.Equal("True", new Site().Post("admin/login/handler", "username", name, "password", password, "remember", "false"));
            // An address with no account answers NotFound rather than Success.
            Assert.Equal("NotFound", new Site().Post("admin/login/handler", "forgetpassword", "1", "email", "nobody@localhost"));
        }

        [Fact]
        public void PasswordChangeNeedsATicketAndTakesEffect()
        {
            var name = Site.Unique("staff");
            Assert.Equal("Success", NewAdmin(Site.Admin(), name, "old-pass"));
            // changepassword from a Site that never signed in answers Error, so a change needs the
            // sign-in that staff holds below.
            Assert.Equal("Error", new Site().Post("admin/login/handler", "changepassword", "1", "password_new", "x"));

            var staff = new Site();
            Assert.Equal("True", staff.Post("admin/login/handler", "username", name, "password", "old-pass", "remember", "false"));
            Assert.Equal("Success", staff.Post("admin/login/handler", "changepassword", "1", "password_new", "new-pass"));
            // Each check uses a fresh Site so no earlier sign-in can affect it: the old password
            // now gives False and the new one True.
            Assert.Equal("False", new Site().Post("admin/login/handler", "username", name, "password", "old-pass", "remember", "false"));
            Assert.Equal("True", new Site().Post("admin/login/handler", "username", name, "password", "new-pass", "remember", "false"));
        }

        [Fact]
        public void DashboardCountsTheUsers()
        {
            var admin = Site.Admin();
            // list_index returns a JSON array of exactly five rows; the fifth links to the user
            // list and counts at least one user.
            var rows = ((object[])Site.Json(admin.Get("admin/index/handler?list_index=1"))).Cast<dynamic>().ToList();
            Assert.Equal(5, rows.Count);
            Assert.Contains("/admin/membership/user", (string)rows[4]["title"]);
            Assert.True((int)rows[4]["count"] >= 1);
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            var admin = Site.Admin();
            var value = Site.Unique("support ");
            // add_configs takes a JSON object keyed by setting name; the saved value is then found
            // by config_key among the view_configs rows.
            Assert.Equal("Success", admin.Post("admin/configs/handler", "add_configs", Site.ToJson(new { support_online = value })));
            var configs = ((object[])Site.Json(admin.Get("admin/configs/handler?view_configs=1"))).Cast<dynamic>().ToList();
            Assert.Equal(value, configs.Single(c => c["config_key"] == "support_online")["config_value"]);
            // The list is expected to hold exactly 15 settings after the save.
            Assert.Equal(15, configs.Count);
        }

        [Fact]
        public void FileIsUploadedListedAndDeleted()
        {
            var admin = Site.Admin();
            var folder = "uploads/" + Site.Unique("test");
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(folder), "folder_upload");
            // The upload name Bai Tap.txt is stored as bai-tap.txt, lowercased with the space
            // turned into a hyphen, as both the returned grid and the disk check show.
            form.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "Filedata", "Bai Tap.txt");
            var grid = admin.Post("admin/files/handler", form);
            Assert.Contains("value='/" + folder + "/bai-tap.txt'", grid);
            // Uploads land under Site.Root/src plus the folder path, so the disk path mirrors the
            // URL path in the grid.
            Assert.True(File.Exists(Path.Combine(Site.Root, "src", folder, "bai-tap.txt")));
            Assert.Contains(folder, admin.Get("admin/files/handler?show_folder=1"));

            // deletef removes the named path and returns the listing of the select folder, which
            // must no longer show the file.
            Assert.DoesNotContain("bai-tap.txt", admin.Post("admin/files/handler", "deletef", folder + "/bai-tap.txt", "select", folder));
            Assert.False(File.Exists(Path.Combine(Site.Root, "src", folder, "bai-tap.txt")));

            // Only listed types are saved, names are shown as text, and nothing outside uploads is deleted.
            form = new MultipartFormDataContent();
            form.Add(new StringContent(folder), "folder_upload");
            // An .aspx upload must be refused with a reply starting Error: and leave no file on
            // disk.
            form.Add(new ByteArrayContent(new byte[] { 1 }), "Filedata", "page.aspx");
            Assert.StartsWith("Error:", admin.Post("admin/files/handler", form));
            Assert.False(File.Exists(Path.Combine(Site.Root, "src", folder, "page.aspx")));
            // A folder name with an ampersand must come back HTML-encoded, as R&amp;D in a
            // paragraph, when show_file lists its parent.
            admin.Post("admin/files/handler", "folder_add", folder + "/R&D");
            Assert.Contains("<p>R&amp;D</p>", admin.Post("admin/files/handler", "show_file", folder));
            // A file written straight into src, beside uploads rather than inside it, must survive
            // a deletef aimed at it; the test then deletes it itself.
            var outside = Path.Combine(Site.Root, "src", Site.Unique("keep") + ".txt");
            File.WriteAllText(outside, "keep");
            admin.Post("admin/files/handler", "deletef", Path.GetFileName(outside), "select", "uploads");
            Assert.True(File.Exists(outside));
            File.Delete(outside);
            // Removes the test folder so runs do not leave uploads behind; the reply is not
            // checked.
            admin.Post("admin/files/handler", "deletef", folder, "select", "uploads");
        }
    }
}
