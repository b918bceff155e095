/*
 * Static helpers for the administrator area: sending HTML mail over SSL SMTP, making random
 * passwords, comparing dictionaries, copying properties, searching a control tree, turning objects
 * into a DataTable, removing tags and making accent-free hyphenated text. They share no state, so
 * each can be called on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web.UI;
using System.Reflection;
using System.Net.Mail;
using System.Net;

namespace BRARALOR.administrator.common
{
    public static class Helper
    {
        #region Send mail helper
        /// <summary>
        /// Every address in email_collection is parsed before any SMTP work starts, so one
        /// malformed address throws and nothing is sent. The email account both signs in and
        /// appears as the sender, and errors reach the caller unchanged.
        /// </summary>
        public static void SendEmail(string host, int port, string email, string password, string subject, string body, string[] email_collection)
        {
            try
            {
                MailAddressCollection m_address_colection = new MailAddressCollection();
                foreach (string item in email_collection)
                {
                    m_address_colection.Add(item);
                }
                SmtpClient m_smtp = new SmtpClient();
                m_smtp.Host = host;
                m_smtp.Port = port;
                m_smtp.EnableSsl = true;
                m_smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                m_smtp.UseDefaultCredentials = false;
                m_smtp.Credentials = new NetworkCredential(email, password);


                MailMessage m_message = new MailMessage();

                //Add recipient emails
                foreach (MailAddress item in m_address_colection)
                {
                    m_message.To.Add(item);
                }

                m_message.From = new MailAddress(email);
                m_message.IsBodyHtml = true;
                m_message.BodyEncoding = System.Text.Encoding.UTF8;
                m_message.SubjectEncoding = System.Text.Encoding.UTF8;
                m_message.Subject = subject;
                m_message.Body = body;
                m_smtp.Send(m_message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A new password for a user who has forgotten theirs: 12 hexadecimal digits from the system's random source.
        /// </summary>
        public static string NewPassword()
        {
            var bytes = new byte[6];
            using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            // Removing BitConverter's dashes and lowercasing turns the 6 bytes into 12 characters,
            // e.g. bytes 1F A0 … give "1fa0…".
            return BitConverter.ToString(bytes).Replace("-", "").ToLower();
        }
        #endregion


        #region Compare Dictionary
        /// <summary>
        /// True when both are the same reference (both null included), or when the counts match and
        /// every key of first has an equal value in second under TValue's default comparer. Because
        /// keys are unique and the counts are equal, this one-way check covers both sides. Example:
        /// {a:1,b:2} vs {b:2,a:1} gives true, and {a:1} vs {a:2} gives false.
        /// </summary>
        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == second) return true;
            if ((first == null) || (second == null)) return false;
            if (first.Count != second.Count) return false;

            var comparer = EqualityComparer<TValue>.Default;

            foreach (KeyValuePair<TKey, TValue> kvp in first)
            {
                TValue secondValue;
                if (!second.TryGetValue(kvp.Key, out secondValue)) return false;
                if (!comparer.Equals(kvp.Value, secondValue)) return false;
            }
            return true;
        }
        #endregion

        #region Copy object from one to other one
        /// <summary>
        /// Properties are looked up on the static type T, not on the objects' runtime types, so
        /// properties found only on a subclass are not copied.
        /// </summary>
        public static void CopyObject<T>(T from, T to)
        {
            Type objType = typeof(T);
            PropertyInfo[] properties = objType.GetProperties();
            foreach (PropertyInfo item in properties)
            {
                PropertyInfo prop = objType.GetProperty(item.Name);
                if (prop != null)
                {
                    prop.SetValue(to, item.GetValue(from, null), null);
                }
            }
        }
        #endregion


        #region Find control exists in Page
        /// <summary>
        /// Searches depth-first, checking a control before its children, and returns the first
        /// match in that order, or null when nothing matches.
        /// </summary>
        public static Control FindControlRecursive(Control Root, string Id)
        {
            if (Root.ID == Id)
                return Root;

            foreach (Control Ctl in Root.Controls)
            {
                Control FoundCtl = FindControlRecursive(Ctl, Id);
                if (FoundCtl != null)
                    return FoundCtl;
            }

            return null;
        }
        #endregion

        #region LINQToDataTable
        /// <summary>
        /// Columns come from the runtime type of the first element, and each row reads those same
        /// properties. A null or empty sequence gives a table with no columns.
        /// </summary>
        public static DataTable LINQToDataTable<T>(IEnumerable<T> varlist)
        {
            DataTable dtReturn = new DataTable();

            // column names 
            PropertyInfo[] oProps = null;

            if (varlist == null) return dtReturn;

            foreach (T rec in varlist)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow 
                if (oProps == null)
                {
                    oProps = rec.GetType().GetProperties();
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        // DataColumn cannot have a Nullable<T> type, so int? becomes an int
                        // column, and nulls are stored as DBNull below.
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition()
                        == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dtReturn.NewRow();

                foreach (PropertyInfo pi in oProps)
                {
                    dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue
                    (rec, null);
                }

                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }
        #endregion

        #region Remove Tag in string input
        /// <summary>
        /// Drops everything from '&lt;' through the next '&gt;', brackets included; a lone '&gt;'
        /// is dropped, and an unclosed '&lt;' drops the rest of the text. Example:
        /// "&lt;b&gt;Hi&lt;/b&gt; there" gives "Hi there". The output is never longer than the
        /// input, which is why the buffer has source.Length.
        /// </summary>
        public static string StripTagsCharArray(string source)
        {
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;

            for (int i = 0; i < source.Length; i++)
            {
                char let = source[i];
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex] = let;
                    arrayIndex++;
                }
            }
            return new string(array, 0, arrayIndex);
        }
        #endregion

        #region Convert Unicode to NonAcent string
        /// <summary>
        /// Convert unicode string to none-accent string
        /// </summary>
        /// <param name="unicode"></param>
        /// <returns></returns>
        public static string StripUnicode(string unicode)
        {
            // The four ranges are the printable ASCII punctuation and symbols; digits, letters and
            // the space are kept.
            for (int i = 33; i < 48; i++)
            {
                unicode = unicode.Replace(((char)i).ToString(), "");
            }
            for (int i = 58; i < 65; i++)
            {
                unicode = unicode.Replace(((char)i).ToString(), "");
            }
            for (int i = 91; i < 97; i++)
            {
                unicode = unicode.Replace(((char)i).ToString(), "");
            }
            for (int i = 123; i < 127; i++)
            {
                unicode = unicode.Replace(((char)i).ToString(), "");
            }

            // The hyphen (45) was removed above, so every hyphen in the result comes from a space.
            // Example: "Áo sơ-mi" becomes "Áo-sơmi" here, and "Ao-somi" once the accents go.
            unicode = unicode.Replace(" ", "-");

            Regex regex = new Regex(@"\p{IsCombiningDiacriticalMarks}+");
            // FormD splits accented letters into a base letter plus combining marks, which the
            // regex removes. đ and Đ do not decompose this way, so they are replaced by hand.
            string temp = unicode.Normalize(System.Text.NormalizationForm.FormD);
            string nonAcent = regex.Replace(temp, String.Empty).Replace('\u0111', 'd').Replace('\u0110', 'D');
            return nonAcent;
        }
        #endregion
    }
}
