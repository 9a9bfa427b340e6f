using System;
using System.Linq;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    /// String helpers called in extension form.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Cuts the text to at most maxLength characters. With addEllipsis the cut text ends in
        /// "..." and still fits in maxLength. Null stays null.
        /// </summary>
        public static string Truncate(this string value, int maxLength = 1048576, bool addEllipsis = true)
        {
            if (value == null || value.Length <= maxLength)
                return value;
            if (addEllipsis && maxLength > 3)
                return value.Substring(0, maxLength - 3) + "...";
            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Whether value occurs in the text under the given comparison.
        /// </summary>
        public static bool Contains(this string source, string value, StringComparison comparisonType)
        {
            return source.IndexOf(value, comparisonType) >= 0;
        }

        /// <summary>
        /// The text without any white space.
        /// </summary>
        public static string RemoveWhitespace(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// The HTML text as plain text.
        /// </summary>
        public static string Html2Plain(this string source)
        {
            return Emails.EmailStringUtils.Html2Plain(source);
        }

        /// <summary>
        /// The text with its HTML entities (&amp;amp;, &amp;nbsp;, &amp;#225; ...) turned into the
        /// characters they stand for. Null stays null.
        /// </summary>
        public static string RemoveHtmlEntities(this string value)
        {
            return value == null ? null : System.Net.WebUtility.HtmlDecode(value);
        }
    }
}
