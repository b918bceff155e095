/*
 * Gives each instance its own HttpClient and cookie jar, so each Site acts as a separate browser
 * session. Every call blocks on .Result. Tests send forms with Post, decode replies with Json and
 * make unique names with Unique, and Admin returns a session already signed in with the seeded
 * account. MailTo polls a folder on disk for a message sent after a given time, and Root finds the
 * checkout by walking up the directories to start.sh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Script.Serialization;
using Xunit;

namespace BRARALOR.Tests
{
    /// <summary>A browser's view of the running site: one cookie jar, form posts and JSON replies.
    /// The site's address comes from BRARALOR_URL (the start script's http://127.0.0.1:8080/ when unset).</summary>
    public class Site
    {
        /// <summary>
        /// Set once when the type loads, and null if no parent folder holds start.sh.
        /// </summary>
        public static readonly string Root = FindRoot();
        static readonly Uri BaseUri = new Uri(Environment.GetEnvironmentVariable("BRARALOR_URL") ?? "http://127.0.0.1:8080/");
        readonly HttpClient client;

        public Site()
        {
            // Redirects are not followed, so Response sees the redirect's own status and headers
            // instead of the target page.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = BaseUri };
        }

        public static Site Admin()
        {
            var site = new Site();
            // The helper asserts itself, so a failed sign-in stops the calling test here.
            Assert.Equal("True", site.Post("admin/login/handler", "username", "admin", "password", "admin123", "remember", "false"));
            return site;
        }

        public string Get(string path)
        {
            return client.GetAsync(path).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Returns the whole response for checks on status or headers, where Get keeps only the
        /// body.
        /// </summary>
        public HttpResponseMessage Response(string path)
        {
            return client.GetAsync(path).Result;
        }

        /// <summary>Posts name/value pairs as a form.</summary>
        public string Post(string path, params string[] pairs)
        {
            var form = new List<KeyValuePair<string, string>>();
            // Pairs are read two at a time, so the count must be even; for example
            // ("a","1","b","2") posts a=1&b=2.
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return client.PostAsync(path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        public string Post(string path, HttpContent content)
        {
            return client.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;
        }

        public static dynamic Json(string text)
        {
            // Objects come back as Dictionary<string, object> and arrays as object[], which is why
            // callers cast to object[] and index rows by key.
            return new JavaScriptSerializer().DeserializeObject(text);
        }

        public static string ToJson(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }

        public static string Unique(string prefix)
        {
            // Appends the first 8 hex digits of a new Guid, so "member" becomes "member" followed
            // by eight characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The text of the newest message to that address in the mail stand-in's folder
        /// (BRARALOR_MAIL_DIR, else .run/mail of the checkout) that came after the given time; bodies are base64.</summary>
        public static string MailTo(string address, DateTime after)
        {
            var folder = Environment.GetEnvironmentVariable("BRARALOR_MAIL_DIR") ?? Path.Combine(Root, ".run", "mail");
            // Up to 50 tries with 200 ms between them, about 10 seconds, before giving up with
            // null.
            for (int i = 0; i < 50; i++)
            {
                // Files are kept by write time, and the last one in directory order that names the
                // address wins.
                var mail = new DirectoryInfo(folder).GetFiles("*.eml").Where(f => f.LastWriteTimeUtc >= after)
                    .Select(f => File.ReadAllText(f.FullName).Replace("\r", "")).LastOrDefault(m => m.Contains("To: " + address));
                if (mail != null)
                {
                    // The body starts after the first blank line that follows the
                    // Content-Transfer-Encoding header.
                    var body = mail.Substring(mail.IndexOf("\n\n", mail.IndexOf("Content-Transfer-Encoding")) + 2);
                    // The lines are joined without whitespace and decoded, and the raw message is
                    // returned with the decoded body after it, so callers can search both.
                    return mail + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(body.Split().Where(l => l.Length > 0))));
                }
                System.Threading.Thread.Sleep(200);
            }
            return null;
        }

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
