/*
 * Drives the admin content handlers end to end through the client that Site.Admin() gives, posting
 * form fields and checking the text or JSON they answer. AddViewListLockDelete walks one record
 * through its whole life and is reused by AdminEnglishTests. Each step finds its row by a value
 * from Site.Unique, so rows left by other tests do not get in the way. The other tests cover
 * categories that content is filed under, markup kept in news contents, a contact reply sent by
 * mail, and the category tree's cycle guard and recursive delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>Each admin content handler: add, read back through view and list, lock, delete.</summary>
    public class AdminContentTests
    {
        /// <summary>Adds a row whose text field holds a unique value, then walks it through view, list, lock and delete.</summary>
        internal static void AddViewListLockDelete(string handler, string entity, string key, string field, string reply, Func<string, object> row, bool paged = false)
        {
            var admin = Site.Admin();
            var value = Site.Unique(entity + " ");
            // The add reply is plain text, compared whole with the reply this handler is expected
            // to give.
            Assert.Equal(reply, admin.Post(handler, "add_" + entity, Site.ToJson(row(value))));

            // find posts one call, given as alternating field names and values. It returns the
            // first row of the reply's list whose field equals text, or null when none does.
            Func<string, string[], dynamic> find = (text, call) =>
                ((object[])Site.Json(admin.Post(handler, call))["list"]).Cast<dynamic>().FirstOrDefault(r => r[field] == text);
            // Paged handlers get page 1 as well, and only that page is searched, so the walk
            // relies on a new row being listed on the first page.
            var page = paged ? new[] { "list_" + entity, "1", "page", "1" } : new[] { "list_" + entity, "1" };
            var listed = find(value, page);
            Assert.NotNull(listed);
            Assert.True(listed["active"]);
            // The key is kept as text, since every later call posts it as a form value.
            string id = listed[key].ToString();

            // View nests the record under the entity's name.
            Assert.Equal(value, Site.Json(admin.Post(handler, "view_" + entity, "1", "Id", id))[entity][field]);
            // Lock and delete answer with the list itself, so the same find reads their result.
            // After lock the row stays but is inactive; after delete it is gone.
            Assert.False(find(value, new string[] { "lockunlock_" + entity, id, "page", "1" })["active"]);
            Assert.Null(find(value, new string[] { "delete_" + entity, id, "page", "1" }));
        }

        /// <summary>
        /// The add reply that several handlers give instead of Success.
        /// </summary>
        const string Done = "Thực thi thành công !";

        [Theory]
        [InlineData("news")]
        [InlineData("product")]
        [InlineData("introduction")]
        public void PagedContentWithCategories(string entity)
        {
            var admin = Site.Admin();
            var category = Site.Unique("Cat ");
            Assert.Equal("Success", admin.Post("admin/category/handler", "add_category", Site.ToJson(new { title = category, options = entity, parent = 0, active = true })));
            // Only the category choices in the view reply are used here. The new category must be
            // one of them, since its options name this entity.
            var option = ((object[])Site.Json(admin.Post("admin/" + entity + "/handler", "view_" + entity, "1", "Id", "0"))["category"]).Cast<dynamic>().Single(c => c["title"] == category);

            // News is keyed by news_id and the others by entity_id, and introduction answers with
            // Done. The row files the record under the new category both as category_id and in
            // category_array, with no tags.
            AddViewListLockDelete("admin/" + entity + "/handler", entity, entity == "news" ? "news_id" : entity + "_id", "title",
                entity == "introduction" ? Done : "Success",
                v => new { title = v, category_id = option["id"], category_array = new[] { option["id"] }, tag_array = new int[0], active = true }, paged: true);
        }

        [Fact]
        public void NewsContentsKeepHtml()
        {
            var admin = Site.Admin();
            var title = Site.Unique("Html ");
            // As the browser's JSON.stringify writes it: the markup stays raw (JavaScriptSerializer would escape it)
            Assert.Equal("Success", admin.Post("admin/news/handler", "add_news", "{\"title\":\"" + title + "\",\"contents\":\"<p>Hello</p>\",\"active\":true}"));
            // The row is found in the list only to get its key. View must then hand back the
            // markup unchanged.
            var listed = ((object[])Site.Json(admin.Post("admin/news/handler", "list_news", "1", "page", "1"))["list"]).Cast<dynamic>().Single(r => r["title"] == title);
            Assert.Equal("<p>Hello</p>", Site.Json(admin.Post("admin/news/handler", "view_news", "1", "Id", listed["news_id"].ToString()))["news"]["contents"]);
        }

        [Fact]
        public void Categories() { AddViewListLockDelete("admin/category/handler", "category", "category_id", "title", "Success", v => new { title = v, options = "news", active = true }); }

        /// <summary>
        /// Tags are matched on keyword, not title, and their options value is posted with spaces
        /// around it.
        /// </summary>
        [Fact]
        public void Tags() { AddViewListLockDelete("admin/tag/handler", "tag", "tag_id", "keyword", Done, v => new { keyword = v, options = " news ", active = true }); }

        [Fact]
        public void Advertisements() { AddViewListLockDelete("admin/advertisement/handler", "advertisement", "advertisement_id", "title", Done, v => new { title = v, url = "/", active = true }); }

        [Fact]
        public void Events() { AddViewListLockDelete("admin/event/handler", "event", "event_id", "title", Done, v => new { title = v, active = true }); }

        [Fact]
        public void Faqs() { AddViewListLockDelete("admin/faq/handler", "faq", "faq_id", "question", Done, v => new { question = v, fullname = "A", active = true }); }

        [Fact]
        public void Contacts() { AddViewListLockDelete("admin/contact/handler", "contact", "contact_id", "contents", "Success", v => new { contents = v, email = "a@example.com", reply = false, active = true }); }

        [Fact]
        public void ContactReplyIsMailed()
        {
            var admin = Site.Admin();
            var address = Site.Unique("visitor") + "@example.com";
            var answer = Site.Unique("Answer ");
            // MailTo gets a lower bound one second before the post and must find the answer text
            // in mail to this address.
            var before = DateTime.UtcNow.AddSeconds(-1);
            Assert.Equal("Reply to !" + address, admin.Post("admin/contact/handler", "add_contact",
                Site.ToJson(new { email = address, contents = "Question?", reply = true, comment = answer, active = true })));
            Assert.Contains(answer, Site.MailTo(address, before));
        }

        [Fact]
        public void CategoryCannotBeItsOwnParentAndListsItsPath()
        {
            var admin = Site.Admin();
            // The ampersand checks that the path in tree is HTML-escaped.
            var root = Site.Unique("R&D ");
            var child = Site.Unique("Child ");
            admin.Post("admin/category/handler", "add_category", Site.ToJson(new { title = root, options = "news", active = true }));
            var list = ((object[])Site.Json(admin.Post("admin/category/handler", "list_category", "1"))["list"]).Cast<dynamic>();
            int rootId = list.Single(c => c["title"] == root)["category_id"];
            admin.Post("admin/category/handler", "add_category", Site.ToJson(new { title = child, options = "news", parent = rootId, active = true }));
            list = ((object[])Site.Json(admin.Post("admin/category/handler", "list_category", "1"))["list"]).Cast<dynamic>();
            var row = list.Single(c => c["title"] == child);
            Assert.Equal(rootId, row["parent"]);
            // The child's tree holds the root's title, escaped, as the text of a link.
            Assert.Contains(root.Replace("&", "&amp;") + "</a>", (string)row["tree"]);

            // Saving the root with its own child as parent would close a loop. The view then shows
            // that no parent was stored.
            admin.Post("admin/category/handler", "add_category", Site.ToJson(new { category_id = rootId, title = root, options = "news", parent = row["category_id"], active = true }));
            Assert.Null(Site.Json(admin.Post("admin/category/handler", "view_category", "1", "Id", rootId.ToString()))["category"]["parent"]);

            // Deleting the root must take the child with it.
            admin.Post("admin/category/handler", "delete_category", rootId.ToString());
            list = ((object[])Site.Json(admin.Post("admin/category/handler", "list_category", "1"))["list"]).Cast<dynamic>();
            Assert.DoesNotContain(list, c => c["title"] == child);
        }
    }
}
