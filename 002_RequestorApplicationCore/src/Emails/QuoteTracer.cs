using System.Text.RegularExpressions;

namespace Requestor.Application.Core.Emails
{
    /// <summary>
    /// XPathBase is required; the regex and quote path only refine or extend it.
    /// </summary>
    public class QuoteTracer
    {
        public string XPathBase;
        public Regex Regex; // optional, needed for actual quoting match = xpathbase + regexfilter looking at innertext
        public string XPathQuote;
    }
}
