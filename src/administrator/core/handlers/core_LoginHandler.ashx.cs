/*
 * Handles posted admin account actions read from form fields: a login check, a password reset
 * mailed to a stored address, a password change for the signed-in user, and logout. ProcessRequest
 * tests each action's field in that fixed order and runs every block whose field is present. One
 * post carrying several fields therefore runs several actions, and their replies are written back
 * to back in one response. Account lookups go through MembershipData, ConfigData and a
 * BusinessLayer or data context, always comparing stored columns with Extension.Encrypt of the
 * input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;

using VQData;
using VQModel;
using BRARALOR.administrator.common;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Summary description for core_LoginHandler
    /// </summary>
    public class core_LoginHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            bool isLoginSuccess = false;

            //Process login
            string username = context.Request.Form["username"];
            string password = context.Request.Form["password"];
            string remember = context.Request.Form["remember"];
            // Both fields must be non-empty; otherwise this block writes nothing at all, not
            // False.
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                isLoginSuccess = MembershipData.ValidateUser(username, password);
                // ValidateUser accepts only active accounts flagged as admin, matched by username
                // or email.
                if (isLoginSuccess == true)
                {
                    // Convert.ToBoolean returns false for a missing field and accepts "true" or
                    // "false" in any case; any other text, such as "on", throws FormatException.
                    bool blRemember = Convert.ToBoolean(remember);
                    // This lookup matches the username column only, so a login made with an email
                    // address gets a null roleId here.
                    int? roleId = MembershipData.GetRoleIdByUserName(username);
                    Extension.SetAuthCookie(username, roleId, blRemember);
                    // Response.Write takes the bool as an object, so the client receives the text
                    // True or False.
                    context.Response.Write(true);
                }
                else
                {
                    context.Response.Write(false);
                }
            }

            //Process forget password
            string forgetpassword = context.Request.Form["forgetpassword"];
            if (!string.IsNullOrEmpty(forgetpassword))
            {
                string email = context.Request.Form["email"];
                email = Extension.Encrypt(email, true);
                BusinessLayer<CoreModelDataContext> bll = new BusinessLayer<CoreModelDataContext>();
                // Unlike MembershipData.ForgetPassword, this matches the email column alone and
                // checks neither the active nor the admin flag.
                core_user user = bll.Get<core_user>(u => u.email.Equals(email));
                if (user != null)
                {
                    string host = HttpContext.Current.Request.Url.Host + "/admin/login";
                    string toEmail = Extension.Decrypt(email, true);
                    string pass = Helper.NewPassword();
                    string subject = "Mật khẩu quản trị";
                    string body = "Mat khau dang nhap quan tri la: <b>" + pass + "</b></br> ";
                    body += "Link dang nhap quan tri: <a href=" + host + ">Dang nhap quan tri</a>";

                    string[] arrTo = new string[] { toEmail };
                    ConfigData configData = new ConfigData();
                    // GetConfigToDic reads only rows already in core_configs. If the webmail keys
                    // were never seeded by ConfigData.ViewConfigs, these indexers throw
                    // KeyNotFoundException, and an empty port value makes Convert.ToInt32 throw
                    // FormatException.
                    Dictionary<string, string> dicConfig = configData.GetConfigToDic();
                    string smtpServer = dicConfig["webmail_smtpserver"];
                    int smtport = Convert.ToInt32(dicConfig["webmail_smtport"]);
                    string username_sendemail = dicConfig["webmail_username"];
                    string password_sendemail = dicConfig["webmail_password"];
                    // The mail goes out before the new password is stored, so if SendEmail throws,
                    // the old password stays in force.
                    Helper.SendEmail(smtpServer, smtport, username_sendemail, password_sendemail, subject, body, arrTo);
                    user.password = Extension.Encrypt(pass, true);
                    bll.InsertOrUpdate(user);
                    context.Response.Write("Success");
                }
                else
                {
                    context.Response.Write("NotFound");
                }
                bll.Dispose();
            }

            //Process change password
            string changepassword = context.Request.Form["changepassword"];
            if (!string.IsNullOrEmpty(changepassword))
            {
                string password_new = context.Request.Form["password_new"];
                // An empty password_new ends this block with no reply.
                if (!string.IsNullOrEmpty(password_new))
                {
                    // A password can only be changed with a forms authentication ticket; without
                    // one the reply is Error.
                    FormsAuthenticationTicket ticket = Extension.GetTicket();
                    if (ticket != null)
                    {
                        string username_ = ticket.Name;
                        username_ = Extension.Encrypt(username_, true);
                        using (CoreModelDataContext dbContext = new CoreModelDataContext())
                        {
                            // The ticket name is matched in encrypted form against the username
                            // column only; SingleOrDefault throws if more than one row has it.
                            core_user user = dbContext.core_users.Where(u => u.username.Equals(username_)).SingleOrDefault();
                            if (user != null)
                            {
                                // Leading and trailing spaces are trimmed before encryption, so
                                // they never become part of the stored password.
                                password_new = password_new.Trim();
                                user.password = Extension.Encrypt(password_new, true);
                                dbContext.SubmitChanges();
                                context.Response.Write("Success");
                            }
                            else
                            {
                                context.Response.Write("InvaliPassword");
                            }
                        }
                    }
                    else
                    {
                        context.Response.Write("Error");
                    }
                }
            }

            //Process Logout 
            string logout = context.Request.Form["logout"];
            if (!string.IsNullOrEmpty(logout))
            {
                Extension.Logout();
                context.Response.Write("logout");
            }


        }

        public bool IsReusable
        {
            get { return false; }
        }

        /// <summary>
        /// Routing gets this same object back, so the route handler instance also serves the
        /// request; the class has no fields, so nothing carries over between requests.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

    }
}
