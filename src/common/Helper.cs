/*
 * Turns titles into URL slugs and builds virtual paths from named routes in the global route
 * table. ConvertUnicodeToASCII lowercases text, drops punctuation, turns spaces into hyphens and
 * strips diacritics. The VirtualUrl overloads pack zero to four key/value pairs into a
 * RouteValueDictionary and return the path that the named route generates from them. Pages combine
 * the two, passing a slug as one route value.
 */
using System.Web.Routing;
using System;
using System.Text;
using System.Text.RegularExpressions;
namespace BRARALOR.common
{
    public class Helper
    {
        /// <summary>
        /// Example: "Tiếng Anh, lớp 1!" becomes "Tiếng-Anh-lớp-1" after round 1 and
        /// "tieng-anh-lop-1" after round 2.
        /// </summary>
        public static string ConvertUnicodeToASCII(string unicode)
        {
            //Round 1
            for (int i = 33; i < 48; i++)
            {
                // The four ranges cover every printable ASCII character except letters, digits and
                // space, so existing hyphens are removed too and only hyphens made from spaces
                // remain.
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
            // Each space becomes its own hyphen, so two spaces in a row give two hyphens.
            unicode = unicode.Replace(" ", "-");
            //Round 2
            Regex reg = new Regex(@"\p{IsCombiningDiacriticalMarks}+");
            // FormD splits accented letters into a base letter plus combining marks, and the regex
            // then removes the marks; đ and Đ have no decomposition, so they are mapped by hand.
            string strFormD = unicode.Normalize(System.Text.NormalizationForm.FormD);
            return reg.Replace(strFormD, String.Empty).Replace('đ', 'd').Replace('Đ', 'D').ToLower();
        }

        public static string VirtualUrl(string routingName)
        {
            return VirtualUrl(routingName, new RouteValueDictionary());
        }

        public static string VirtualUrl(string routingName, RouteValueDictionary parameters)
        {
                // The request context is passed as null; parameters supply the values for the
                // named route's URL.
                var routeVirtual = RouteTable.Routes.GetVirtualPath(null, routingName, parameters);
            return routeVirtual.VirtualPath;
        }

        public static string VirtualUrl(string routingName, string keyFirst, object valueFirst)
        {
            var parameters = new RouteValueDictionary { { keyFirst, valueFirst } };
            var routeVirtual = RouteTable.Routes.GetVirtualPath(null, routingName, parameters);
            return routeVirtual.VirtualPath;
        }

        public static string VirtualUrl(string routingName, string keyFirst, object valueFirst, string keySecond, object valueSecond)
        {
            var parameters = new RouteValueDictionary { { keyFirst, valueFirst }, { keySecond, valueSecond } };
            var routeVirtual = RouteTable.Routes.GetVirtualPath(null, routingName, parameters);
            return routeVirtual.VirtualPath;
        }

        public static string VirtualUrl(string routingName, string keyFirst, object valueFirst, string keySecond, object valueSecond, string keyThird, object valueThird)
        {
            var parameters = new RouteValueDictionary { { keyFirst, valueFirst }, { keySecond, valueSecond }, { keyThird, valueThird } };
            var routeVirtual = RouteTable.Routes.GetVirtualPath(null, routingName, parameters);
            return routeVirtual.VirtualPath;
        }


        public static string VirtualUrl(string routingName, string keyFirst, object valueFirst, string keySecond, object valueSecond, string keyThird, object valueThird, string keyFourth, object valueFourth)
        {
            var parameters = new RouteValueDictionary { { keyFirst, valueFirst }, { keySecond, valueSecond }, { keyThird, valueThird }, { keyFourth , valueFourth} };
            var routeVirtual = RouteTable.Routes.GetVirtualPath(null, routingName, parameters);
            return routeVirtual.VirtualPath;
        }

    }
}
