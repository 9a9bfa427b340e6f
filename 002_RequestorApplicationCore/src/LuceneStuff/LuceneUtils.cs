/*
 * Text helpers for Lucene. Normalize brings stored and searched text to one lowercase, accent-free
 * form, and EscapeWildcards backslash-escapes query syntax characters.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Requestor.IoC;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Documents;
using Lucene.Net.Index;

namespace Requestor.Application.Core.LuceneStuff
{
    public static class LuceneUtils
    {
        public static string Normalize(string s)
        {
            // Null or empty gives an empty string; otherwise the text is trimmed, lowercased with
            // the current culture and stripped of accents, so "Café " becomes "cafe".
            return string.IsNullOrEmpty(s) ? string.Empty : RemoveDiacritics(s.Trim().ToLower());
        }

        public static string EscapeWildcards(string input)
        {
            var exceptions = new[] { "\\", "+", "-", "&&", "||", "!", "(", ")", "{", "}", "[", "]", "^", "\"", "~", "*", "?", ":" };
            // The backslash is escaped first so that the backslashes added for later characters
            // are not escaped again.
            foreach (var exception in exceptions)
                input = input.Replace(exception, "\\" + exception);
            return input;
        }

        private static string RemoveDiacritics(string stIn)
        {
            // FormD splits accented letters into a base letter plus combining marks; those marks
            // are dropped as NonSpacingMark before FormC recombines what is left.
            string stFormD = stIn.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            for (int ich = 0; ich < stFormD.Length; ich++)
            {
                UnicodeCategory uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(stFormD[ich]);
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(stFormD[ich]);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }
    }
}
