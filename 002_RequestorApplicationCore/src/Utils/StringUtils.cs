using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    /// Text helpers: truncating, durations as text, e-mail checks, knowledge-base links and
    /// message bodies for PDF.
    /// </summary>
    public static class StringUtils
    {
        public static string Truncate(string value, int maxLength, bool addEllipsis = true)
        {
            return StringExtension.Truncate(value, maxLength, addEllipsis);
        }

        /// <summary>
        /// Cuts the text at the last whole word that fits in maxLength and adds "...".
        /// </summary>
        public static string TruncateAtWord(string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength)
                return value;
            int cut = value.LastIndexOf(' ', Math.Max(0, maxLength - 3));
            if (cut <= 0)
                cut = Math.Max(0, maxLength - 3);
            return value.Substring(0, cut).TrimEnd() + "...";
        }

        /// <summary>
        /// A duration as "1d 2h 30m". Without showDays the days are counted into the hours
        /// ("26h 30m"). A negative duration starts with "-". With dontShowSeconds false the seconds
        /// follow ("1d 2h 30m 15s").
        /// </summary>
        public static string TimeSpan2Text(TimeSpan timeSpan, bool showDays = true, bool dontShowSeconds = true)
        {
            string sign = timeSpan < TimeSpan.Zero ? "-" : "";
            timeSpan = timeSpan.Duration();
            string seconds = dontShowSeconds ? "" : string.Format(" {0}s", timeSpan.Seconds);
            if (showDays && timeSpan.Days > 0)
                return string.Format("{0}{1}d {2}h {3}m{4}", sign, timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, seconds);
            return string.Format("{0}{1}h {2}m{3}", sign, (long)timeSpan.TotalHours, timeSpan.Minutes, seconds);
        }

        /// <summary>
        /// TimeSpan2Text for a page: the parts are kept on one line.
        /// </summary>
        public static string TimeSpan2Html(TimeSpan timeSpan, bool showDays = true, bool dontShowSeconds = true)
        {
            return TimeSpan2Text(timeSpan, showDays, dontShowSeconds).Replace(" ", "&nbsp;");
        }

        /// <summary>
        /// Replaces only the first occurrence of search; text without it comes back unchanged.
        /// </summary>
        public static string ReplaceFirst(this string text, string search, string replace)
        {
            int index = text.IndexOf(search, StringComparison.Ordinal);
            if (index < 0)
                return text;
            return text.Substring(0, index) + replace + text.Substring(index + search.Length);
        }

        /// <summary>
        /// The text with its first letter in lower case, e.g. to continue a sentence with a title.
        /// </summary>
        public static string ToLowerFirstLetter(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return char.ToLower(text[0]) + text.Substring(1);
        }

        public static bool IsValidEmail(this string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            return Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Splits a list of e-mail domains (separated by commas, semicolons or white space; a
        /// leading "@" is dropped). isError is set when an entry is no domain name.
        /// </summary>
        public static List<string> ParseEmailDomains(string domains, out bool isError)
        {
            isError = false;
            var result = new List<string>();
            if (string.IsNullOrWhiteSpace(domains))
                return result;
            foreach (var item in domains.Split(new[] { ',', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string domain = item.Trim().TrimStart('@').ToLowerInvariant();
                if (!Regex.IsMatch(domain, @"^([a-z0-9]([a-z0-9-]*[a-z0-9])?\.)+[a-z0-9-]{2,}$"))
                {
                    isError = true;
                    continue;
                }
                if (!result.Contains(domain))
                    result.Add(domain);
            }
            return result;
        }

        /// <summary>
        /// Random letters and digits, from a cryptographic generator.
        /// </summary>
        public static string RandomString(int length)
        {
            return ChatUtils.RandomString(length, "aA#");
        }

        /// <summary>
        /// "First Last" as "Last First": the last word goes first.
        /// </summary>
        public static string ReverseFullName(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName))
                return fullName;
            fullName = fullName.Trim();
            int lastSpace = fullName.LastIndexOf(' ');
            if (lastSpace < 0)
                return fullName;
            return fullName.Substring(lastSpace + 1) + " " + fullName.Substring(0, lastSpace).Trim();
        }

        /// <summary>
        /// Drops empty paragraphs (only white space, &amp;nbsp; or line breaks) from the start and
        /// the end of the HTML.
        /// </summary>
        public static string TrimEmptyHtmlParagraphs(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            const string emptyParagraph = @"<p[^>]*>(\s|&nbsp;|&#160;|<br\s*/?>)*</p>";
            html = Regex.Replace(html, @"^(\s*" + emptyParagraph + @")+", "", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"(" + emptyParagraph + @"\s*)+$", "", RegexOptions.IgnoreCase);
            return html;
        }

        public static string PlainText2Html(this string text)
        {
            return EmailStringUtils.PlainText2Html(text);
        }

        public static string RemoveKbConstansFromPlainText(string text)
        {
            return EmailStringUtils.RemoveKbConstants(text);
        }

        public static string GetMessageFormatAccordingToRqSettings(TicketUserMessage message)
        {
            return EmailStringUtils.GetMessageFormatAccordingToRqSettings(message);
        }

        /// <summary>
        /// Links to this site's knowledge-base articles become the %KBARTICLE:id% constant, which
        /// is turned back into a link for whoever reads the message.
        /// </summary>
        public static string FindLocalKbAndReplaceWithSpecialConstant(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            string baseUrl = (RequestorConfig.loadedConfig.BaseUrl ?? "").TrimEnd('/');
            string pattern = "(" + Regex.Escape(baseUrl) + ")?/KnowledgeBase/Article/(\\d+)";
            return Regex.Replace(html, "(href=[\"'])" + pattern + "([\"'])", m => m.Groups[1].Value + "%KBARTICLE:" + m.Groups[3].Value + "%" + m.Groups[4].Value, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Web addresses in the text that are not links yet become links.
        /// </summary>
        public static string ActiveHyperlinks(this string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            return Regex.Replace(html, @"(?<![""'=>/])\b((https?://|www\.)[^\s<>""']+)", m =>
            {
                string url = m.Groups[1].Value;
                string href = url.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + url : url;
                return "<a href=\"" + href + "\" target=\"_blank\">" + url + "</a>";
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Chat bot text (already HTML-encoded) with plain web addresses and/or markdown links
        /// [text](url) made into links.
        /// </summary>
        public static string ActiveAndMarkdownHyperlinks(this string html, bool activeHyperlinks, bool markdownHyperlinks)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            if (markdownHyperlinks)
                html = Regex.Replace(html, @"\[([^\]]+)\]\(((https?://|www\.)[^\s)]+)\)", m =>
                    "<a href=\"" + (m.Groups[3].Value == "www." ? "http://" : "") + m.Groups[2].Value + "\" target=\"_blank\">" + m.Groups[1].Value + "</a>", RegexOptions.IgnoreCase);
            return activeHyperlinks ? html.ActiveHyperlinks() : html;
        }

        /// <summary>
        /// Consecutive lines starting with "- " or "* " become one bulleted list.
        /// </summary>
        public static string MarkdownlikeLists(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Regex.Replace(text, @"(^[ \t]*[-*][ \t]+.*(\r?\n|$))+", m =>
                "<ul>" + string.Concat(Regex.Matches(m.Value, @"^[ \t]*[-*][ \t]+(.*?)\r?$", RegexOptions.Multiline).Cast<Match>().Select(li => "<li>" + li.Groups[1].Value + "</li>")) + "</ul>",
                RegexOptions.Multiline);
        }

        public static string MarkdownBoldToHtmlPairTags(this string text) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, @"(?<!\\)\*\*(.+?)(?<!\\)\*\*", "<b>$1</b>");

        public static string MarkdownItalicToHtmlPairTags(this string text) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, @"(?<![\\\w])([*_])(?!\s)(.+?)(?<![\s\\])\1(?!\w)", "<i>$2</i>");

        public static string MarkdownStrikeToHtmlPairTags(this string text) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, @"(?<!\\)~~(.+?)(?<!\\)~~", "<s>$1</s>");

        /// <summary>
        /// Line breaks become &lt;br /&gt;, except right after a closing list tag.
        /// </summary>
        public static string MarkdownNewLines(this string text) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, @"(?<!</ul>)\r?\n", "<br />");

        /// <summary>
        /// A backslash before a markdown sign keeps the sign as it is.
        /// </summary>
        public static string MarkdownEscapeSequences(this string text) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, @"\\([\\*_~\[\]()#+\-.!`])", "$1");

        /// <summary>
        /// A message body as PDF elements: HTML is parsed into paragraphs, tables, lists and
        /// images (cid: images are taken from the message's attachments, data: images from the
        /// body); plain text becomes one paragraph in the given font.
        /// </summary>
        public static List<IElement> TicketMessageToPdfElements(string body, Font font, List<TicketUserMessageAttachment> attachments = null)
        {
            var elements = new List<IElement>();
            if (string.IsNullOrEmpty(body))
                return elements;
            if (!Regex.IsMatch(body, @"<[a-z][^>]*>", RegexOptions.IgnoreCase))
            {
                elements.Add(new Paragraph(body, font));
                return elements;
            }

            var images = new List<Image>();
            body = Regex.Replace(body, @"<img[^>]*src=[""']([^""']*)[""'][^>]*>", m =>
            {
                byte[] data = GetImageData(m.Groups[1].Value, attachments);
                if (data != null)
                {
                    try
                    {
                        images.Add(Image.GetInstance(data));
                        return "<p>{{pdfimage" + (images.Count - 1) + "}}</p>";
                    }
                    catch (Exception)
                    {
                    }
                }
                return "";
            }, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            var styles = new StyleSheet();
            styles.LoadTagStyle("body", "size", font.Size + "pt");
            using (var reader = new StringReader(body))
            {
                foreach (IElement element in HtmlWorker.ParseToList(reader, styles))
                {
                    var match = element is Paragraph ? Regex.Match(((Paragraph)element).Content, @"^\s*\{\{pdfimage(\d+)\}\}\s*$") : Match.Empty;
                    if (match.Success)
                        elements.Add(images[int.Parse(match.Groups[1].Value)]);
                    else
                        elements.Add(element);
                }
            }
            return elements;
        }

        private static byte[] GetImageData(string src, List<TicketUserMessageAttachment> attachments)
        {
            if (src.StartsWith("data:image", StringComparison.OrdinalIgnoreCase))
            {
                int comma = src.IndexOf(',');
                return comma > 0 ? Convert.FromBase64String(src.Substring(comma + 1)) : null;
            }
            if (src.StartsWith("cid:", StringComparison.OrdinalIgnoreCase) && attachments != null)
            {
                var attachment = attachments.FirstOrDefault(a => a.ContentId == src.Substring(4));
                if (attachment != null)
                    return IoCWorker.Resolve<ITicketService>().GetAttachment(attachment.FileNameGuid.ToString())?.Data;
            }
            return null;
        }
    }
}
