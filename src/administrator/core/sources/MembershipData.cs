/*
 * Static account helpers over core_user, core_role and core_profile. Each call creates a
 * BusinessLayer, encrypts the username, email or password input with Extension.Encrypt, and
 * matches that against the stored columns, which hold the encrypted form (GetUserByName decrypts
 * them on the way out). Admin and site accounts are split by the isadmin flag: ValidateUser
 * accepts only admins and Login only non-admins. Every user lookup also requires active. New
 * passwords are written back encrypted through InsertOrUpdate.
 */
using System;
using System.Collections.Generic;
using VQData;
using VQModel;
using BRARALOR.administrator.common;
using System.Web;

namespace BRARALOR.administrator.core.sources
{
    public class MembershipData
    {
        /// <summary>
        /// Returns a decrypted copy of the matching user. On empty input or no match it returns a
        /// fresh empty core_user rather than null, so a miss shows up as default field values.
        /// </summary>
        public static core_user GetUserByName(string username)
        {
            core_user MemberInfo = new core_user();
            if (!string.IsNullOrEmpty(username))
            {
                username = Extension.Encrypt(username, true);
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                // The one encrypted input is tried against both the username and the email column.
                core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.active.Equals(true));
                if (user != null)
                {
                    MemberInfo.user_id = user.user_id;
                    MemberInfo.role_id = user.role_id;
                    MemberInfo.username = Extension.Decrypt(user.username, true);
                    MemberInfo.email = Extension.Decrypt(user.email, true);
                    MemberInfo.password = Extension.Decrypt(user.password, true);
                    MemberInfo.options = user.options;
                    MemberInfo.isadmin = user.isadmin;
                    MemberInfo.startdate = user.startdate;
                    MemberInfo.active = user.active;
                }
            }
            return MemberInfo;
        }

        /// <summary>
        /// Accepts only active admin accounts whose encrypted password matches; an empty username
        /// or password returns false without a query.
        /// </summary>
        public static bool ValidateUser(string username, string password)
        {
            bool blValid = false;
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                username = Extension.Encrypt(username, true);
                password = Extension.Encrypt(password, true);
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.password.Equals(password) && u.active.Equals(true) && u.isadmin.Equals(true));
                if (user != null)
                {
                    blValid = true;
                }
                dbContext.Dispose();
            }
            return blValid;
        }

        /// <summary>
        /// Matches the username column only, not email, and does not guard against empty input;
        /// returns null when no active admin has that username.
        /// </summary>
        public static int? GetRoleIdByUserName(string username)
        {
            int? roleId = null;
            username = Extension.Encrypt(username, true);
            BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
            core_user user = dbContext.Get<core_user>(u => u.username == username && u.active == true && u.isadmin == true);
            if (user != null)
            {
                roleId = user.role_id;
            }
            dbContext.Dispose();
            return roleId;
        }

        /// <summary>
        /// Splits the role's module field on commas, e.g. "news,events" gives ["news", "events"];
        /// Split does not trim, so "news, events" yields " events". A missing role or an empty
        /// module field gives an empty array.
        /// </summary>
        public static string[] GetModuleByRoleId(int? role_id)
        {
            string[] lstModule = new string[] { };
            BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
            core_role role = dbContext.Get<core_role>(r => r.role_id.Equals(role_id));
            if (role != null && !string.IsNullOrEmpty(role.module))
            {
                lstModule = role.module.Split(',');
            }
            dbContext.Dispose();
            return lstModule;
        }

        /// <summary>
        /// Counterpart of ValidateUser for non-admin accounts, where isadmin must be false; unlike
        /// ValidateUser, it does not check for empty input.
        /// </summary>
        public static bool Login(string username, string password)
        {
            bool blValid = false;
            username = Extension.Encrypt(username, true);
            password = Extension.Encrypt(password, true);
            BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
            core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.password.Equals(password) && u.active.Equals(true) && u.isadmin.Equals(false));
            if (user != null)
            {
                blValid = true;
            }
            dbContext.Dispose();
            return blValid;
        }

        public static void Logout()
        {
            Extension.Logout();
        }

        /// <summary>
        /// Sets a new encrypted password for the active user matched by username or email. Unlike
        /// the handler's change-password path, it does not trim the value, and it returns true once
        /// InsertOrUpdate is called without checking its result.
        /// </summary>
        public static bool ChangePassword(string username, string password)
        {
            bool blValid = false;
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                username = Extension.Encrypt(username, true);
                password = Extension.Encrypt(password, true);
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.active.Equals(true));
                if (user != null)
                {
                    user.password = password;
                    dbContext.InsertOrUpdate(user);
                    blValid = true;
                }
            }
            return blValid;
        }

        /// <summary>
        /// Generates a new password for an active user matched by username or email, mails it to
        /// the decrypted stored address, then stores it encrypted. Because the mail is sent first,
        /// the password stays unchanged if SendEmail throws.
        /// </summary>
        public static bool ForgetPassword(string username)
        {
            bool blValid = false;
            if (!string.IsNullOrEmpty(username))
            {
                username = Extension.Encrypt(username, true);
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.active.Equals(true));
                if (user != null)
                {
                    string host = HttpContext.Current.Request.Url.Host;
                    string toEmail = Extension.Decrypt(user.email, true);
                    string pass = Helper.NewPassword();
                    string subject = "Mật khẩu của tài khoản: " + toEmail;
                    string body = "Mật khẩu đăng nhập là: <b>" + pass + "</b></br> ";
                    // The login link is only the request host, with no path or scheme.
                    body += "Đăng nhập tại website: <a href=" + host + ">" + host + "</a>";

                    string[] arrTo = new string[] { toEmail };
                    ConfigData configData = new ConfigData();
                    // These keys must already exist in core_configs; GetConfigToDic does not seed
                    // them, so a missing key throws KeyNotFoundException.
                    Dictionary<string, string> dicConfig = configData.GetConfigToDic();
                    string smtpServer = dicConfig["webmail_smtpserver"];
                    int smtport = Convert.ToInt32(dicConfig["webmail_smtport"]);
                    string username_sendemail = dicConfig["webmail_username"];
                    string password_sendemail = dicConfig["webmail_password"];
                    Helper.SendEmail(smtpServer, smtport, username_sendemail, password_sendemail, subject, body, arrTo);
                    user.password = Extension.Encrypt(pass, true);
                    dbContext.InsertOrUpdate(user);
                    blValid = true;
                }
            }
            return blValid;
        }

        /// <summary>
        /// Returns a fresh empty core_profile when the input is empty or no active user matches;
        /// when the user exists, the result is whatever Get returns for that user_id.
        /// </summary>
        public static core_profile ViewProfile(string username)
        {
            core_profile profile = new core_profile();
            if (!string.IsNullOrEmpty(username))
            {
                username = Extension.Encrypt(username, true);
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                core_user user = dbContext.Get<core_user>(u => (u.username.Equals(username) || u.email.Equals(username)) && u.active.Equals(true));
                if (user != null)
                {
                    var user_id = user.user_id;
                    profile = dbContext.Get<core_profile>(p => p.user_id.Equals(user_id));
                }
            }
            return profile;
        }

        /// <summary>
        /// Returns true when InsertOrUpdate gives back a non-null profile, and false for a null
        /// argument.
        /// </summary>
        public static bool UpdateProfile(core_profile profile)
        {
            bool blValid = false;
            if (profile != null)
            {
                BusinessLayer<CoreModelDataContext> dbContext = new BusinessLayer<CoreModelDataContext>();
                core_profile pro = dbContext.InsertOrUpdate(profile);
                if (pro != null)
                {
                    blValid = true;
                }
            }
            return blValid;
        }

    }
}
