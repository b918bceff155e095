/*
 * Answers several independent actions chosen by request parameters: "master" returns the menu and
 * user data for the site layout, "login" checks credentials and sets an auth cookie, "logout" ends
 * the session, and a posted "forgetpassword" resets a user's password and emails the new one. The
 * checks run one after another rather than as else-if, so a request carrying several of these
 * parameters runs each matching block in order and writes every result into the same response.
 * Menu data comes from two data contexts, one for courses and users and one for categories and
 * introductions. Usernames and emails are stored encrypted, so lookups encrypt the input before
 * comparing and decrypt values before output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using VQData;
using BRARALOR.eng.code;
using VQModel;
using BRARALOR.common;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.eng.handlers
{
    /// <summary>
    /// Serves both as the routed handler and as its own route handler, because GetHttpHandler
    /// returns this same instance.
    /// </summary>
    public class masterHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables, so master, login and logout may arrive by GET or POST.
            string master = context.Request["master"];
            if (!string.IsNullOrEmpty(master))
            {
                // Collects every menu and user value so the whole layout model goes out in a
                // single RenderWrite call.
                Dictionary<string, object> myData = new Dictionary<string, object>();

                List<Dictionary<string, object>> coursemenu = new List<Dictionary<string, object>>();
                UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
                // Only courses flagged both active and ismenu are listed, in the order the query
                // returns them, since no ordering is applied.
                IQueryable<eng_course> course = ui.List<eng_course>().Where(c => c.active.Equals(true) && c.ismenu.Equals(true));
                foreach (eng_course c in course)
                {
                    Dictionary<string, object> item = new Dictionary<string, object>();
                    // The URL is built from a route name followed by parameter name/value pairs;
                    // the ASCII-converted title fills the slug parameter while the displayed title
                    // keeps its original text.
                    string url = Helper.VirtualUrl("client-course-detail", "courseId", c.course_id, "cTitle", Helper.ConvertUnicodeToASCII(c.title));
                    string title = c.title;
                    item.Add("url", url);
                    item.Add("title", title);
                    coursemenu.Add(item);
                }
                // These entries are fixed; only their URLs depend on the route table.
                List<Dictionary<string, object>> offlinemenu = new List<Dictionary<string, object>>();
                Dictionary<string, object> infoclass = new Dictionary<string, object>();
                infoclass.Add("url", Helper.VirtualUrl("client-classroom"));
                infoclass.Add("title", "Khai giảng");
                offlinemenu.Add(infoclass);
                Dictionary<string, object> scheduleclass = new Dictionary<string, object>();
                scheduleclass.Add("url", Helper.VirtualUrl("client-schedule"));
                scheduleclass.Add("title", "Thời khóa biểu");
                offlinemenu.Add(scheduleclass);
                Dictionary<string, object> teachermenu = new Dictionary<string, object>();
                teachermenu.Add("url", Helper.VirtualUrl("client-teacher"));
                teachermenu.Add("title", "Giáo viên");
                offlinemenu.Add(teachermenu);
                // contactitem is not added to offlinemenu; it is stored on its own under the
                // "contact" key.
                Dictionary<string, object> contactitem = new Dictionary<string, object>();
                contactitem.Add("url", Helper.VirtualUrl("client-contact"));
                contactitem.Add("title", "Liên hệ");

                UILayer<CoreModelDataContext> uc = new UILayer<CoreModelDataContext>();
                // AsEnumerable moves filtering into memory so Helper calls can run inside the
                // projection. Top-level categories are those with no parent, sorted by descending
                // orderby, and each one's Sub re-reads the category list to find its children.
                // These queries are deferred and read from uc only when enumerated, which is why
                // uc is disposed after RenderWrite.
                var newsmenu = from c in uc.List<core_category>().AsEnumerable()
                               where c.parent.HasValue == false && c.active.Equals(true) && c.options.Trim().Equals("news") && c.ismenu.Equals(true)
                               orderby c.@orderby descending
                               select new
                               {
                                   CategoryId = c.category_id,
                                   Title = c.title,
                                   Url = Helper.VirtualUrl("client-category-introduction", "categoryId", c.category_id, "cTitle", Helper.ConvertUnicodeToASCII(c.title)),
                                   Sub = from s in uc.List<core_category>().AsEnumerable()
                                         where s.parent.Equals(c.category_id) && s.active.Equals(true) && s.options.Equals("news") && s.ismenu.Equals(true)
                                         orderby s.@orderby descending
                                         select new
                                         {
                                             CategoryId = s.category_id,
                                             Title = s.title,
                                             Url = Helper.VirtualUrl("client-category", "categoryId", s.category_id, "cTitle", Helper.ConvertUnicodeToASCII(s.title))
                                         }
                               };
                // Same shape as the news menu, but the children are core_introduction rows of the
                // category, linked through client-introduction with an iTitle slug.
                var introductionmenu = from c in uc.List<core_category>().AsEnumerable()
                                       where c.parent.HasValue == false && c.active.Equals(true) && c.options.Equals("introduction") && c.ismenu.Equals(true)
                                       orderby c.@orderby descending
                                       select new
                                       {
                                           CategoryId = c.category_id,
                                           Title = c.title,
                                           Url = Helper.VirtualUrl("client-category-introduction", "categoryId", c.category_id, "cTitle",Helper.ConvertUnicodeToASCII(c.title)),
                                           Sub = from s in uc.List<core_introduction>().AsEnumerable()
                                                 where s.category_id.Equals(c.category_id) && s.active.Equals(true) && c.ismenu.Equals(true)
                                                 orderby s.@orderby descending
                                                 select new
                                                 {
                                                     CategoryId = s.introduction_id,
                                                     Title = s.title,
                                                     Url = Helper.VirtualUrl("client-introduction", "introductionId", s.introduction_id, "iTitle", Helper.ConvertUnicodeToASCII(s.title))
                                                 }
                                       };

                // For an anonymous visitor username stays empty and the "email" key is never
                // added.
                string username = string.Empty;
                FormsAuthenticationTicket auth = Extension.GetTicket();
                if (auth != null)
                {
                    username = auth.Name;
                    // The ticket holds the plain name, so it is encrypted with the same setting
                    // used for stored usernames before matching.
                    core_user user=ui.Get<core_user>(u => u.username.Equals(Extension.Encrypt(username, true)));
                    if (user != null)
                    {
                        myData.Add("email", Extension.Decrypt(user.email, true));
                    }
                }


                myData.Add("course", coursemenu);
                myData.Add("offline", offlinemenu);
                myData.Add("news", newsmenu);
                myData.Add("introduction", introductionmenu);
                myData.Add("contact", contactitem);
                myData.Add("username", username);
                
                
                ui.Dispose();
                ui.RenderWrite(myData);
                uc.Dispose();

            }

            // login
            string login = context.Request["login"];
            if (!string.IsNullOrEmpty(login))
            {
                string username = context.Request["username"];
                // Missing fields become empty strings so the check below answers "Error" for them
                // just as it does for wrong credentials.
                username = username == null ? string.Empty : username.Trim();
                string password = context.Request["password"];
                password = password == null ? string.Empty : password.Trim();
                string remember = context.Request["remember"];
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    if (EnglishData.ValidateUser(username, password))
                    {
                        // Convert.ToBoolean returns false for null and accepts "true" or "false"
                        // in any case; any other text throws a FormatException.
                        bool isRemember = Convert.ToBoolean(remember);
                        Extension.SetAuthCookie(username, string.Empty, isRemember);
                        // The client receives only the plain text "Success" or "Error" and decides
                        // what to do next.
                        context.Response.Write("Success");
                    }
                    else
                    {
                        context.Response.Write("Error");
                    }
                }
                else
                {
                    context.Response.Write("Error");
                }
            }

            // logout
            string logout = context.Request["logout"];
            if (!string.IsNullOrEmpty(logout))
            {
                // Writes nothing to the response; the caller only learns that the request
                // completed.
                Extension.Logout();
            }
  
            // forget password
            string forgetPassword = context.Request.Form["forgetpassword"];
            // Unlike the other actions, this one reads only posted form fields.
            if (!string.IsNullOrEmpty(forgetPassword))
            {
                string email = context.Request.Form["email"];
                // Stored emails are encrypted, so the posted address is encrypted before the
                // lookup.
                email = Extension.Encrypt(email, true);
                BusinessLayer<CoreModelDataContext> db = new BusinessLayer<CoreModelDataContext>();
                core_user u = db.Get<core_user>(e => e.email.Equals(email));
                if (u != null)
                {
                    // send email
                    string linklog = System.Web.HttpContext.Current.Request.Url.Host + "/dang-nhap";
                    // Decrypting the encrypted value yields the address the user posted.
                    string mailto = Extension.Decrypt(email, true);
                    string password = BRARALOR.administrator.common.Helper.NewPassword();
                    string subject = "Mật khẩu quản trị";
                    string body = "Mat khau dang nhap: <b>" + password + "</b></br> ";
                    body += "Link dang nhap: <a href=" + linklog +">Dang nhap</a>";
                    string[] emailto = new string[] { mailto };
                    
                    ConfigData confData = new ConfigData();
                    // A missing SMTP key throws KeyNotFoundException from the dictionary lookups
                    // below, and a non-numeric port throws in Convert.ToInt32.
                    Dictionary<string, string> config = confData.GetConfigToDic();

                    string smtpserver = config["webmail_smtpserver"];
                    int smtport = Convert.ToInt32(config["webmail_smtport"]);
                    string username = config["webmail_username"];
                    string mailpassword = config["webmail_password"];
                    BRARALOR.administrator.common.Helper.SendEmail(smtpserver, smtport, username, mailpassword, subject, body, emailto);
                    // The new password is saved only after SendEmail returns, so if sending throws
                    // the stored password is left unchanged.
                    u.password = Extension.Encrypt(password, true);
                    db.InsertOrUpdate(u);
                    context.Response.Write("Success");
                }
                else
                {
                    // "NotFound" tells the client no account has that email, distinct from
                    // "Success".
                    context.Response.Write("NotFound");
                }
                db.Dispose();
            }       
        }

        /// <summary>
        /// Returning false stops ASP.NET from pooling the handler for reuse across requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }

        }
        /// <summary>
        /// The class holds no fields, so returning this shares no per-request state between calls.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

    }
}
