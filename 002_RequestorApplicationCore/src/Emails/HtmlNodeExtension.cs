/*
 * Finds one HTML node for a QuoteTracer: with no Regex set, the first node matching XPathBase
 * wins; otherwise it returns the first XPathBase match whose decoded inner text satisfies the
 * Regex.
 */
using HtmlAgilityPack;
using System.Web;

namespace Requestor.Application.Core.Emails
{
    public static class HtmlNodeExtension
    {
        public static HtmlNode SelectSingleNode(this HtmlNode node, QuoteTracer quoteTracer)
        {
            if (quoteTracer.Regex == null)
            {
                var divNode = node.SelectSingleNode(quoteTracer.XPathBase);
                return divNode;
            }
            else
            {
                var nodes = node.SelectNodes(quoteTracer.XPathBase);
                {
                    if (nodes != null)
                    {
                        foreach (var divNode in nodes)
                        {
                            // Entities are decoded first, so the pattern sees text such as "&"
                            // rather than "&amp;".
                            var innerTextLine = HttpUtility.HtmlDecode(divNode.InnerText);
                            var isMatch = false;
                            // A regex timeout counts as no match, and the search moves on to the
                            // next node.
                            try
                            {
                                isMatch = quoteTracer.Regex.IsMatch(innerTextLine);
                            }
                            catch (System.Text.RegularExpressions.RegexMatchTimeoutException)
                            {
                            }
                            if (isMatch)
                            {
                                return divNode;
                            }
                        }
                    }
                }
                // Null when the XPath found no nodes or none matched.
                return null;
            }
        }
    }
}
