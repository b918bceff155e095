/*
 * Encrypts and decrypts strings with Triple DES keyed from the "EncryptKey" app setting, and
 * writes, reads and clears the forms-authentication cookie. Decrypt must get the same useHashing
 * flag that Encrypt got. The cookie helpers work through HttpContext.Current, so they need a live
 * request.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace VQData
{
    /// <summary>Reversible encryption of stored user fields, and the forms-authentication ticket.</summary>
    public static class Extension
    {
        /// <summary>Triple DES in ECB mode, so the same text always gives the same cipher and can be compared in SQL.
        /// The key is the appSetting "EncryptKey", hashed with MD5 when useHashing is set.</summary>
        private static ICryptoTransform Transform(bool useHashing, bool encrypt)
        {
            var key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["EncryptKey"]);
            if (useHashing)
            {
                // MD5 gives a 16-byte digest, a key size Triple DES accepts; unhashed, the UTF-8
                // setting itself must be 16 or 24 bytes or setting Key throws.
                using (var md5 = MD5.Create()) key = md5.ComputeHash(key);
            }
            var des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
        }

        public static string Encrypt(this string plain, bool useHashing)
        {
            var data = Encoding.UTF8.GetBytes(plain);
            // PKCS7 pads, for example, 5 bytes of text to one 8-byte block, which Base64 writes as
            // 12 characters.
            return Convert.ToBase64String(Transform(useHashing, true).TransformFinalBlock(data, 0, data.Length));
        }

        public static string Decrypt(this string cipher, bool useHashing)
        {
            var data = Convert.FromBase64String(cipher);
            // Bad Base64, a different key or broken padding throws here; nothing catches it.
            return Encoding.UTF8.GetString(Transform(useHashing, false).TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>The ticket of the current request's forms cookie, or null.</summary>
        public static FormsAuthenticationTicket GetTicket()
        {
            var cookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value)) return null;
            try
            {
                // A malformed or altered cookie value throws; it is caught so callers only ever
                // see null.
                return FormsAuthentication.Decrypt(cookie.Value);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void SetAuthCookie(string userName, object userData, bool persistent)
        {
            // Expiry is now plus the configured forms timeout; userData is kept as its ToString
            // text.
            var ticket = new FormsAuthenticationTicket(1, userName, DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout),
                persistent, userData == null ? string.Empty : userData.ToString(), FormsAuthentication.FormsCookiePath);
            var cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
            cookie.Path = FormsAuthentication.FormsCookiePath;
            cookie.HttpOnly = true;
            // Only persistent cookies get Expires; the others last for the browser session.
            if (persistent) cookie.Expires = ticket.Expiration;
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public static void Logout()
        {
            FormsAuthentication.SignOut();
        }
    }
}
