/*
 * Serves an admin endpoint for roles and users. ProcessRequest checks a fixed series of request
 * parameters, and each one that is present and non-empty runs its own action, so a single request
 * can run several. Writes go through a BusinessLayer created and disposed within each action.
 * Reads project rows into anonymous objects, usually inside a dictionary, and send them back
 * through RenderWrite. Usernames, emails and passwords are encrypted before they are saved, so a
 * search encrypts its keyword to compare, and listings decrypt usernames and emails before output.
 */
namespace BRARALOR.administrator.core.handlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.SessionState;
    using VQData;
    using VQModel;
    using BRARALOR.administrator.common;

    /// <summary>
    /// The class acts as its own route handler, and GetHttpHandler hands back the same instance.
    /// </summary>
    public class core_MembershipHandler : IHttpHandler, System.Web.Routing.IRouteHandler
    {
        /// <summary>
        /// The checks are independent ifs, not else-ifs, so their order decides the order of output
        /// when a request carries more than one parameter.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                string _add_role = context.Request["add_role"];
                if (!string.IsNullOrEmpty(_add_role))
                {
                    BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();
                    core_role add_role = b.Deserialize<core_role>(_add_role);
                    // Selected modules are stored as one comma-joined string, so ["a","b"] becomes
                    // "a,b". RenderRoles splits it on commas to restore the array. A missing array
                    // stores an empty string rather than null.
                    if (add_role.module_array != null)
                        add_role.module = string.Join(",", add_role.module_array);
                    else
                        add_role.module = string.Empty;
                    b.InsertOrUpdate<core_role>(add_role);
                    b.Dispose();
                    context.Response.Write("Success");
                }

                string _view_role = context.Request["view_role"];
                if (!string.IsNullOrEmpty(_view_role))
                {
                    object Id = context.Request["Id"];
                    this.RenderRoles(Id);
                }

                string _list_role = context.Request["list_role"];
                if (!string.IsNullOrEmpty(_list_role))
                {
                    this.RenderListRoles();
                }

                string _delete_role = context.Request["delete_role"];
                if (!string.IsNullOrEmpty(_delete_role))
                {
                    BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();
                    b.Delete<core_role>(_delete_role);
                    b.Dispose();
                    this.RenderListRoles();
                }

                string _add_user = context.Request["add_user"];
                if (!string.IsNullOrEmpty(_add_user))
                {
                    BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();

                    core_user user = b.Deserialize<core_user>(_add_user);
                    // The username is trimmed and encrypted before the duplicate check, so the
                    // check compares stored ciphertexts. It finds a match only if Encrypt gives
                    // equal output for equal input.
                    user.username = user.username.Trim().Encrypt(true);
                    // The edit form gets no password back, so an empty one keeps the stored password.
                    user.password = string.IsNullOrEmpty(user.password) && user.user_id > 0 ? b.Get<core_user>(u => u.user_id == user.user_id).password : user.password.Trim().Encrypt(true);
                    // The email is encrypted here for the same reason as the username. Email and
                    // username must both be non-null, or Trim throws and the catch block reports
                    // the message.
                    user.email = user.email.Trim().Encrypt(true);

                    // This collects every stored user whose email or username equals the new
                    // values.
                    var existUser = b.List<core_user>().Where(u => u.email.Equals(user.email) || u.username.Equals(user.username));
                    if (existUser.Any())
                    {
                        // A match that belongs to a different user_id means the name or email is
                        // taken. If every match has the same id, the user is editing their own
                        // record, and the save goes ahead.
                        if (existUser.Any(u => !u.user_id.Equals(user.user_id)))
                        {
                            b.Dispose();
                            context.Response.Write("Exist");
                        }
                        else
                        {
                            b.InsertOrUpdate<core_user>(user);
                            b.Dispose();
                            context.Response.Write("Success");
                        }
                    }
                    else
                    {
                        b.InsertOrUpdate<core_user>(user);
                        b.Dispose();
                        context.Response.Write("Success");
                    }

                }

                string _view_user = context.Request["view_user"];
                if (!string.IsNullOrEmpty(_view_user))
                {
                    object Id = context.Request["Id"];
                    this.RenderUsers(Id);
                }

                string _list_user = context.Request["list_user"];
                if (!string.IsNullOrEmpty(_list_user))
                {
                    string _page = context.Request["page"];
                    // Pages are 1-based with 20 users each, so page 3 skips 40 rows.
                    // Convert.ToInt32 turns a missing page parameter into 0.
                    this.RenderListUsers(Convert.ToInt32(_page), 20);
                }

                string _view_code = context.Request["view_code"];
                if (!string.IsNullOrEmpty(_view_code))
                {
                    this.ViewCode();
                }

                string _code = context.Request["code"];
                if (!string.IsNullOrEmpty(_code))
                {
                    this.RenderCode(_code);
                }

                string _search = context.Request["search"];
                if (!string.IsNullOrEmpty(_search))
                {
                    string _keyword = context.Request["keyword"];
                    this.RenderSearch(_keyword);
                }

                string _lockunlock_user = context.Request["lockunlock_user"];
                if (!string.IsNullOrEmpty(_lockunlock_user))
                {
                    BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();
                    // LockUnLock is given the "active" column name. Afterwards the current page of
                    // users is rendered again, so the client gets the updated list in the same
                    // response.
                    b.LockUnLock<core_user>(_lockunlock_user, "active");
                    b.Dispose();
                    string _page = context.Request["page"];
                    this.RenderListUsers(Convert.ToInt32(_page), 20);
                }

                string _delete_user = context.Request["delete_user"];
                if (!string.IsNullOrEmpty(_delete_user))
                {
                    BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();
                    b.Delete<core_user>(_delete_user);
                    b.Dispose();
                    string _page = context.Request["page"];
                    // After a deletion the same page is requested again, so the total page count
                    // in the response can drop.
                    this.RenderListUsers(Convert.ToInt32(_page), 20);
                }
            }
            catch (Exception ex)
            {
                // The message is written to the response first. The rethrow then passes the
                // exception on to ASP.NET's error handling.
                context.Response.Write(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Lists users filtered by the value of their options column, with role name and modules
        /// joined in from core_role.
        /// </summary>
        private void RenderCode(string code)
        {
            code = code.Trim();
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();

            var query = b.List<core_user>();

            // The literal "All" skips the filter. Any other code matches users whose trimmed
            // options value equals the trimmed code.
            if (!code.Equals("All"))
                query = query.Where(c => c.options.Trim().Equals(code));
            // ToList runs the query and holds the results in memory before the business layer is
            // disposed. Usernames and emails are decrypted here, so the output carries plain text.
            var list = query.Select(u => new
             {
                 u.user_id,
                 u.role_id,
                 role_name = u.core_role.name,
                 u.core_role.module,
                 username = u.username.Decrypt(true),
                 email = u.email.Decrypt(true),
                 u.startdate,
                 u.isadmin,
                 u.active
             }).ToList();

            dict.Add("list", list);

            b.Dispose();
            b.RenderWrite(dict);
        }

        /// <summary>
        /// Finds users whose username equals the keyword exactly. The comparison is made on
        /// ciphertext, so partial or differently spaced keywords find nothing.
        /// </summary>
        private void RenderSearch(string keyword)
        {
            keyword = keyword.Trim();
            // The keyword is trimmed before encryption, matching how add_user stores usernames, so
            // that equal names give equal ciphertext.
            keyword = keyword.Encrypt(true);

            var dict = new System.Collections.Generic.Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();

            var query = b.List<core_user>().Where(u => u.username.Equals(keyword));

            var list = query.Select(u => new
            {
                u.user_id,
                u.role_id,
                role_name = u.core_role.name,
                u.core_role.module,
                username = u.username.Decrypt(true),
                email = u.email.Decrypt(true),
                u.startdate,
                u.isadmin,
                u.options,
                u.active
            }).ToList();

            dict.Add("list", list);

            b.Dispose();
            b.RenderWrite(dict);
        }

        /// <summary>
        /// Reads from the English data context rather than the core one. It returns a bare list of
        /// code and title pairs, not a dictionary.
        /// </summary>
        private void ViewCode()
        {
            BusinessLayer<EnglishModelDataContext> b = new BusinessLayer<EnglishModelDataContext>();
            var query = b.List<eng_code>();
            var q = query.Select(c => new { c.code, c.title }).ToList();
            b.RenderWrite(q);
        }

        private void RenderRoles(object Id)
        {
            string[] module_array = null;
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            var b = new BusinessLayer<CoreModelDataContext>();

            // The Id is the raw request value. Only role_id, name and module are projected into
            // the returned object.
            var role = b.Get<core_role>(r => r.role_id.Equals(Id), r => new { r.role_id, r.name, r.module });
            if (role != null)
            {
                dict.Add("role", role);
                // GetValue reads the module property by name from the anonymous projection.
                if (b.GetValue(role, "module") != null)
                {
                    module_array = b.GetValue(role, "module").ToString().Split(',');
                }
            }


            // If the role was not found or has no modules, module_array stays null and every
            // module comes back unchecked.
            var module = this.RenderArray(module_array);
            dict.Add("module", module);

            b.Dispose();
            b.RenderWrite(dict);
        }

        private void RenderListRoles()
        {
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();
            var query = b.List<core_role>();
            var list = query.Select(r => new { r.role_id, r.name, r.module }).ToList();
            dict.Add("list", list);

            b.Dispose();
            b.RenderWrite(dict);
        }

        /// <summary>
        /// Builds one entry for each module that ReadXML.Modules returns. Each entry holds id,
        /// title, parent and check, where check marks modules in the role's list.
        /// </summary>
        private object RenderArray(string[] module_array)
        {
            var list = new List<object>();
            var modules = ReadXML.Modules();
            foreach (var item in modules)
            {
                var dict = new System.Collections.Generic.Dictionary<string, object>();
                object name = null;
                object title = null;
                object parent = null;
                bool checkbox = false;

                // Each module item's key and value are read by reflection, so every item must
                // expose properties named "key" and "value", or GetValue is called on a null
                // PropertyInfo.
                var p_name = item.GetType().GetProperty("key");
                name = p_name.GetValue(item, null);

                var p_title = item.GetType().GetProperty("value");
                title = p_title.GetValue(item, null);

                // Contains uses default equality, so a key is checked only when it equals an
                // element of the split array exactly, with no trimming.
                if (module_array != null && module_array.Contains(name))
                    checkbox = true;

                dict.Add("id", name);
                dict.Add("title", title);
                // Parent is always null here, so every module is sent as a top-level entry.
                dict.Add("parent", parent);
                dict.Add("check", checkbox);

                list.Add(dict);
            }
            return list;
        }

        private void RenderUsers(object Id)
        {
            object role_id = null;
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            var b = new BusinessLayer<CoreModelDataContext>();

            // The password is left out of this projection, so the edit form gets none back. This
            // is why add_user treats an empty password as keeping the stored one.
            var user = b.Get<core_user>(u => u.user_id.Equals(Id), u => new
            {
                u.user_id,
                u.role_id,
                username = u.username.Decrypt(true),
                email = u.email.Decrypt(true),
                u.startdate,
                u.options,
                u.isadmin,
                u.active
            });

            if (user != null)
            {
                dict.Add("user", user);
                if (b.GetValue(user, "role_id") != null)
                {
                    role_id = b.GetValue(user, "role_id");
                }
            }

            // Builds the role options with the user's role_id as the selected value. When no user
            // was found, the value passed is null.
            var role = b.RenderArray<core_role>("role_id", "name", null, new List<object> { role_id });
            dict.Add("role", role);

            b.Dispose();
            b.RenderWrite(dict);
        }

        private void RenderListUsers(int? curentPage, int? pageSize)
        {
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            BusinessLayer<CoreModelDataContext> b = new BusinessLayer<CoreModelDataContext>();

            var query = b.List<core_user>();

            // The total is counted before Skip and Take, so it covers every user, not just the
            // current page.
            int? totalItem = query.Count();
            query = query.Skip((curentPage.Value - 1) * pageSize.Value).Take(pageSize.Value);

            var list = query.Select(u => new
            {
                u.user_id,
                u.role_id,
                role_name = u.core_role.name,
                u.core_role.module,
                username = u.username.Decrypt(true),
                email = u.email.Decrypt(true),
                u.startdate,
                u.isadmin,
                u.options,
                u.active

            }).ToList();

            // This is ceiling division. 45 users at 20 per page gives 45 / 20 = 2, plus 1 for the
            // remainder, making 3 pages. 40 users gives exactly 2 pages, and 0 users gives 0.
            int totalPage = totalItem % pageSize == 0 ? totalItem.Value / pageSize.Value : totalItem.Value / pageSize.Value + 1;

            dict.Add("list", list);
            dict.Add("totalPage", totalPage);

            b.Dispose();
            b.RenderWrite(dict);
        }

        public IHttpHandler GetHttpHandler(System.Web.Routing.RequestContext requestContext)
        {
            return this;
        }

        /// <summary>
        /// False tells ASP.NET not to reuse the instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }

}
