/*
 * Turns question text into HTML form markup by running it through three formatters in order.
 * Newlines become line breaks, each {...} becomes a text input, and each (...) becomes a radio
 * button whose value is the bracketed text. All inputs share the name "key" plus Id, so one
 * question's answers group together. Format calls Init on every call, because the input names
 * depend on Id.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BRARALOR.eng.code
{
    public class QuestionRender
    {
        // Each request thread builds its own list in Init, so concurrent calls don't share it.
        [System.ThreadStatic]
        private static List<IHtmlFormat> _formatters;
        
        private static void Init(string Id) {
            string key = "key" + Id;
                
            _formatters = new List<IHtmlFormat>();

            _formatters.Add(new Textplain("\n", "<br />"));
            // The braces and their contents are replaced whole; the lazy match stops at the first
            // closing brace.
            _formatters.Add(new RegexFormat(@"\{(.*?)}", @"<input class=""question"" type=""text"" name=" + key + " style=\"border-style:none; border-bottom-style:groove;\" />"));
            // The text input added before contains no parentheses, so this step touches only the
            // question's own groups: with Id 7, "(a) (b)" gives two radios named key7 with values
            // a and b.
            _formatters.Add(new RegexFormat(@"[(](.*?)[)]", @"<input class=""question"" type=""radio"" name=" + key + " value=\"$1\" />"));
        }

        public static string Format(string data, string Id)
        {
            Init(Id);
            foreach (var formatter in _formatters)
                data = formatter.Format(data);

            return data;
        }

        protected class RegexFormat : IHtmlFormat
        {
            private readonly string _replace;
            private readonly Regex _regex;

            public RegexFormat(string pattern, string replace)
                : this(pattern, replace, true)
            {
            }

            public RegexFormat(string pattern, string replace, bool ignoreCase)
            {
                var options = RegexOptions.Compiled;

                if (ignoreCase)
                    options |= RegexOptions.IgnoreCase;

                _replace = replace;
                _regex = new Regex(pattern, options);
            }

            public string Format(string data)
            {
                return _regex.Replace(data, _replace);
            }
        }

        protected class Textplain : IHtmlFormat
        {
            private string _pattern;
            private string _replace;

            public Textplain(string pattern, string replace)
            {
                _pattern = pattern;
                _replace = replace;
            }

            public string Format(string data)
            {
                return data.Replace(_pattern, _replace);
            }
        }

        private interface IHtmlFormat
        {
            string Format(string data);
        }
    }
}
