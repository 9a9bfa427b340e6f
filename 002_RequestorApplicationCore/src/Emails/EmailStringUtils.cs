/*
 * Converts ticket message bodies for email in several ways. It flattens HTML to plain text, moves
 * data-URI and GetEmbeddedImage images into cid-referenced attachments, sanitizes HTML and builds
 * quoted message history from a ticket's messages. Ticket data comes from a ticket service that is
 * resolved once into a static field, and settings are read from RequestorConfig.loadedConfig.
 * Quote detection tries a table of per-client tracers, picks the match that appears first in the
 * document and wraps it in a "requestor-quote" div. Several methods catch exceptions and return
 * the input, or what they have built so far, instead of throwing.
 */
using Ganss.Xss;
using HtmlAgilityPack;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Requestor.Application.Core.Emails
{
    public class EmailStringUtils
    {
        /// <summary>
        /// Resolved once when the type is initialized and shared by every static method;
        /// GetEmbeddedImages2Cids and the ticket-based GetTicketMessageHistory overloads read
        /// attachments and messages through it.
        /// </summary>
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        #region Convert Email Body
        /// <summary>
        /// Flattens HTML to text through a fixed sequence of regex passes in which each pass relies
        /// on the ones before it. Lines in the result are joined by "\r\n" and trimmed. Any
        /// exception returns source unchanged.
        /// </summary>
        public static string Html2Plain(string source)
        {
            // Holds the pre blocks cut out before whitespace is collapsed, so their own line
            // breaks survive; a block's list index equals the number in its placeholder.
            List<string> PREs = new List<string>();
            try
            {
                string bodyInPlainText = source;
                // Only pre blocks with no tags inside ([^<]*) are protected; a pre that contains
                // markup is collapsed like the rest of the text.
                Regex regex = new Regex("<pre[^>]*>[^<]*</pre>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                int pi = 0;
                // For example, two pre blocks become "%PRE0%" and "%PRE1%", and pi counts them up
                // from zero.
                bodyInPlainText = regex.Replace(bodyInPlainText, match =>
                {
                    PREs.Add(match.Value);
                    return string.Format("%PRE{0}%", pi++);
                });
                // Source line breaks carry no meaning in HTML, so they become spaces, tabs are
                // dropped and runs of spaces shrink to one; the layout is rebuilt afterwards from
                // the tags.
                bodyInPlainText = bodyInPlainText.Replace("\r", " ");
                bodyInPlainText = bodyInPlainText.Replace("\n", " ");
                bodyInPlainText = bodyInPlainText.Replace("\t", string.Empty);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"( )+", " ");
                // pi is reset so the restore loop walks PREs in the same order in which the
                // placeholders were numbered.
                pi = 0;
                foreach (string PRE in PREs)
                {
                    bodyInPlainText = bodyInPlainText.Replace(string.Format("%PRE{0}%", pi++), PRE);
                }

                // For head, script and style the opening tag (with attributes) and the closing tag
                // (with inner spaces) are first reduced to a bare form, so that one removal
                // pattern can match. Line breaks outside pre blocks are already spaces, so the
                // greedy .* runs from the first opening tag to the last closing tag.
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*head([^>])*>", "<head>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<( )*(/)( )*head( )*>)", "</head>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<( )*(/)( )*script( )*>)", "</script>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<script>).*(</script>)", string.Empty, RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<( )*(/)( )*style( )*>)", "</style>", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<style>).*(</style>)", string.Empty, RegexOptions.IgnoreCase);
                // Layout tags turn into control characters: td becomes a tab; br, li, div and tr
                // become one \r; p becomes two. Closing tags are not mapped and disappear in the
                // generic tag pass below.
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*td([^>])*>", "\t", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*br( )*/?>", "\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*div([^>])*>", "\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*tr([^>])*>", "\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);
                // An anchor whose href is a KB placeholder placed directly before its ">" is kept
                // as text plus reference. For example, <a href="%KBARTICLE:42%">Reset</a> becomes
                // "Reset (%KBARTICLE:42%)", and RemoveKbConstants can strip that suffix later.
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<( )*a([^>])*(href=""%KBARTICLE:\d*%"")>.([^>])*>", (match) =>
                {
                    string link = Regex.Match(match.Value, @"%KBARTICLE:\d*%").Value;
                    // The greedy >.*< spans from the anchor's first ">" to its last "<", so for
                    // the example above it yields ">Reset<", which the trims reduce to "Reset".
                    string name = Regex.Match(match.Value, @">.*<").Value.Trim('>').Trim('<');
                    return $"{name} ({link})";
                }, RegexOptions.IgnoreCase);
                // Every remaining tag is removed here; the two comment passes after it only catch
                // leftovers, with an unterminated comment cut to the end of its line.
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<!--).*(-->)", string.Empty, RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(<!--).*", string.Empty, RegexOptions.IgnoreCase);
                // Only entities of 2 to 8 characters between & and ; are decoded, for example
                // "&amp;" becomes "&".
                Regex decoderegex = new Regex("&(.{2,8});", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                bodyInPlainText = decoderegex.Replace(bodyInPlainText,
                    match => WebUtility.HtmlDecode(match.Value));
                // A "\n" can only come from a restored pre block or a decoded entity at this
                // point; it is turned into \r so that \r is the single line separator for the
                // steps below.
                bodyInPlainText = bodyInPlainText.Replace("\n", "\r");
                // Spaces between break and tab characters are removed and tab runs between breaks
                // are dropped, so lines that only look blank become empty and the loop below can
                // merge them.
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\r)( )+(\r)", "\r\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\t)( )+(\t)", "\t\t", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\t)( )+(\r)", "\t\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\r)( )+(\t)", "\r\t", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\r)(\t)+(\r)", "\r\r", RegexOptions.IgnoreCase);
                bodyInPlainText = Regex.Replace(bodyInPlainText, @"(\r)(\t)+", "\r\t", RegexOptions.IgnoreCase);
                // Each pass turns every run of the current pattern length into two breaks or four
                // tabs, and the patterns then grow by one character. For example, "\r\r\r" becomes
                // "\r\r". There are at most ten passes, and fewer when the text is shorter than
                // ten characters.
                string breaks = "\r\r\r";
                string tabs = "\t\t\t\t\t";
                for (int index = 0; index < bodyInPlainText.Length && index < 10; index++)
                {
                    bodyInPlainText = bodyInPlainText.Replace(breaks, "\r\r");
                    bodyInPlainText = bodyInPlainText.Replace(tabs, "\t\t\t\t");
                    breaks += "\r";
                    tabs += "\t";
                }
                bodyInPlainText = bodyInPlainText.Trim();
                // Splitting on \r and trimming each piece also removes the tabs and spaces at both
                // ends of every line before the lines are joined with "\r\n".
                bodyInPlainText = string.Join("\r\n", bodyInPlainText.Split('\r').ToList().Select(x => x.Trim()));
                return bodyInPlainText;
            }
            catch
            {
                return source;
            }
        }

        /// <summary>
        /// Lets the List overload rewrite the body, then adds each collected image to rmail's
        /// Resources with the same ContentId, so the rewritten cid: references point at resources
        /// in the message.
        /// </summary>
        public static string InlineImages2EmailCidImages(string htmlemailbody, ref Rebex.Mail.MailMessage rmail)
        {
            var resources = new List<Attachment>();
            string body = InlineImages2EmailCidImages(htmlemailbody, ref resources);
            foreach (var attachment in resources)
            {
                using (var ms = new System.IO.MemoryStream(attachment.Data))
                {
                    Rebex.Mail.LinkedResource resource = new Rebex.Mail.LinkedResource(ms, attachment.ContentType);
                    resource.ContentId = attachment.ContentId;
                    rmail.Resources.Add(resource);
                }
            }
            return body;
        }

        /// <summary>
        /// inline data:image to cid images
        /// </summary>
        public static string InlineImages2EmailCidImages(string htmlbody, ref List<Attachment> resources)
        {
            // A null list is replaced with a new one, so callers can pass null and still receive
            // the images through the ref parameter.
            if (resources == null)
                resources = new List<Attachment>();
            try
            {
                int position = 0;
                //inline images - they are not allowed in email body
                foreach (Match match in Regex.Matches(htmlbody, "<img [^>]*src=['\"]data:image[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string mimemedia = Regex.Match(match.Value, "src=['\"](.+?)['\"]").Groups[1].Value;
                    // For src="data:image/png;base64,AAAA" the content type is the text between
                    // the first ":" and the first ";" ("image/png"), the extension is "png" and
                    // the bytes are decoded from the text after the first ",".
                    string contenttype = mimemedia.Substring(mimemedia.IndexOf(":") + 1, mimemedia.IndexOf(";") - mimemedia.IndexOf(":") - 1);
                    // The content id is "inline_" followed by the result of
                    // StringUtils.RandomString(8); the file name adds the extension, as in
                    // "inline_xxxxxxxx.png".
                    string cid = $"inline_{Requestor.Application.Core.Utils.StringUtils.RandomString(8)}";
                    string extension = contenttype.Substring(contenttype.IndexOf("/") + 1);
                    string filename = $"{cid}.{extension}";
                    byte[] imagedata = Convert.FromBase64String(mimemedia.Substring(mimemedia.IndexOf(",") + 1));
                    Attachment resource = new Attachment()
                    {
                        Data = imagedata,
                        ContentId = cid,
                        Embedded = true,
                        ContentType = contenttype,
                        ContentLength = imagedata.Length,
                        FileName = filename
                    };

                    // Every occurrence of this exact data URI in the body is rewritten to the new
                    // cid.
                    htmlbody = htmlbody.Replace(mimemedia, $"cid:{cid}");
                    resources.Add(resource);
                    position++;
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
            return htmlbody;
        }

        /// <summary>
        /// inline GetEmbeddedImage(guid) to cid images
        /// </summary>
        public static string GetEmbeddedImages2Cids(string htmlbody, ref List<Attachment> resources)
        {
            if (resources == null)
                resources = new List<Attachment>();
            try
            {
                int position = 0;
                // Matches img tags whose src contains "/GetEmbeddedImage/"; the text after that
                // segment is taken as the attachment id, so "/x/GetEmbeddedImage/abc" gives "abc".
                foreach (Match match in Regex.Matches(htmlbody, "<img [^>]*src=['\"][^>]*/GetEmbeddedImage/[^>]*['\"][^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string urlmedia = Regex.Match(match.Value, "src=['\"](.+?)['\"]").Groups[1].Value;
                    string strguid = urlmedia.Substring(urlmedia.IndexOf("/GetEmbeddedImage/") + "/GetEmbeddedImage/".Length);
                    var attachment = _ticketService.GetAttachment(strguid);
                    // When the id is unknown, nothing is added and the img keeps its URL.
                    if (attachment != null)
                    {
                        // The cid comes from the stored attachment's ContentId rather than being
                        // generated, unlike the data-URI path above.
                        string cid = $"{attachment.ContentId}";
                        Attachment resource = new Attachment()
                        {
                            Data = attachment.Data,
                            ContentId = cid,
                            Embedded = true,
                            ContentType = attachment.ContentType,
                            ContentLength = attachment.ContentLength,
                            FileName = attachment.FileName,
                            FileNameGuid = attachment.FileNameGuid
                        };

                        htmlbody = htmlbody.Replace(urlmedia, $"cid:{resource.ContentId}");
                        resources.Add(resource);
                        position++;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
            return htmlbody;
        }

        /// <summary>
        /// Chooses the outgoing body from the EmailNotificationsInHtml setting. In HTML mode an
        /// HTML message has its cid references turned back into inline images, and a plain message
        /// is passed through Truncate and HTML-encoded. In plain mode the Truncate result of Body
        /// is used even for HTML messages. KB placeholders then become absolute URLs, and a null
        /// message returns null.
        /// </summary>
        public static string GetMessageFormatAccordingToRqSettings(TicketUserMessage message)
        {
            if (message == null)
            {
                return null;
            }
            string body;
            if (RequestorConfig.loadedConfig.EmailNotificationsInHtml)
            {
                if (message.Html)
                {
                    body = message.BodyHtml;
                    body = TicketUserMessageUtils.Cids2InlineImages(body, message.TicketUserMessageAttachments);
                }
                else
                {
                    body = PlainText2Html(message.Body.Truncate());
                }
            }
            else
            {
                body = message.Body.Truncate();
            }
            return ReplaceKbConstantToUrl(body);
        }

        /// <summary>
        /// HTML-encodes the text, drops every \r and turns each \n into "&lt;br&gt;" plus a line
        /// break, so "a\r\nb" becomes "a&lt;br&gt;\r\nb". Null or empty input is returned as is.
        /// </summary>
        public static string PlainText2Html(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                return HttpUtility.HtmlEncode(message).Replace("\r", "").Replace("\n", "<br>\r\n");
            }
            return message;
        }

        /// <summary>
        /// Sanitizes with the library defaults, copied into new sets, and keeps only the listed CSS
        /// classes. It also allows the class attribute, removes required and adds extra URI
        /// schemes. The output is then parsed again: forms are renamed to div with class "form",
        /// and "submit" attribute values become "button".
        /// </summary>
        public static string HtmlSanitize(string source)
        {
            HtmlSanitizer sanitizer = new HtmlSanitizer(new HtmlSanitizerOptions
            {
                AllowedTags = new HashSet<string>(HtmlSanitizerDefaults.AllowedTags),
                AllowedSchemes = new HashSet<string>(HtmlSanitizerDefaults.AllowedSchemes),
                AllowedAttributes = new HashSet<string>(HtmlSanitizerDefaults.AllowedAttributes),
                UriAttributes = new HashSet<string>(HtmlSanitizerDefaults.UriAttributes),
                AllowedCssProperties = new HashSet<string>(HtmlSanitizerDefaults.AllowedCssProperties),
                AllowedAtRules = new HashSet<AngleSharp.Css.Dom.CssRuleType>(HtmlSanitizerDefaults.AllowedAtRules),
                AllowedCssClasses = new HashSet<string> { "requestor-quote", "fw-message", "fw-to", "fw-toCC", "fw-subject", "quote" }
            });
            // The class names in AllowedCssClasses, such as the requestor-quote wrapper built by
            // DetectEmailQuotes and GetTicketMessageHistory, can only survive if the class
            // attribute itself is allowed.
            sanitizer.AllowedAttributes.Add("class");//we set class explicitly maybe set in special class
            sanitizer.AllowedAttributes.Remove("required");
            // data and cid keep the inline images and the cid references made by the image methods
            // above; the other schemes keep links that use them.
            sanitizer.AllowedSchemes.Add("data");
            sanitizer.AllowedSchemes.Add("cid");
            sanitizer.AllowedSchemes.Add("mailto");
            sanitizer.AllowedSchemes.Add("file");
            sanitizer.AllowedSchemes.Add("ftp");
            sanitizer.AllowedSchemes.Add("sftp");
            sanitizer.AllowedSchemes.Add("vnc");
            sanitizer.AllowedSchemes.Add("rtsp");
            sanitizer.AllowedSchemes.Add("rtsps");
            sanitizer.AllowedSchemes.Add("rtspu");
            sanitizer.AllowedSchemes.Add("nfs");
            sanitizer.AllowedSchemes.Add("ldap");
            sanitizer.AllowedSchemes.Add("ldaps");
            sanitizer.AllowedSchemes.Add("heliosgreen");
            var ret = sanitizer.Sanitize(source);

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(ret);
            if (doc != null && doc.DocumentNode != null)
            {
                //form is not allowed to use in display email or kb
                HtmlNodeCollection formnodes = doc.DocumentNode.SelectNodes("//form");
                if (formnodes != null)
                {
                    foreach (HtmlNode formnode in formnodes)
                    {
                        // Renaming keeps the children and text of the form, but the element is no
                        // longer a form; the "form" class marks where one was.
                        formnode.Name = "div";
                        formnode.AddClass("form");
                    }
                }

                //submit is not allowed to use in display email or kb
                HtmlNodeCollection submitNodes = doc.DocumentNode.SelectNodes("//*[@type='submit']");
                if (submitNodes != null)
                {
                    foreach (var submitnode in submitNodes)
                    {
                        // Within each matched element, every attribute whose value is exactly
                        // "submit" is changed, not only type; both this test and the XPath compare
                        // case-sensitively.
                        foreach (var item in submitnode.Attributes.Where(x => x.Value == "submit"))
                        {
                            item.Value = "button";
                        }
                    }
                }

                ret = doc.DocumentNode.OuterHtml;
            }

            return ret;
        }

        /// <summary>
        /// Turns each %KBARTICLE:n% into BaseUrl + "/KnowledgeBase/Article/" + n, so %KBARTICLE:42%
        /// becomes "&lt;BaseUrl&gt;/KnowledgeBase/Article/42". A placeholder with no digits gives a
        /// URL that ends in "/Article/". Null or empty input is returned unchanged.
        /// </summary>
        private static string ReplaceKbConstantToUrl(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            source = System.Text.RegularExpressions.Regex.Replace(source, @"%KBARTICLE:\d*%", (match) =>
            {
                string href = RequestorConfig.loadedConfig.BaseUrl + "/KnowledgeBase/Article/" + Regex.Match(match.Value, @"\d+").Value;
                return $"{href}";
            }, RegexOptions.IgnoreCase);
            return source;
        }

        /// <summary>
        /// Removes the "(%KBARTICLE:n%)" form produced by Html2Plain and keeps the link text:
        /// "Reset (%KBARTICLE:42%)" becomes "Reset " with its space.
        /// </summary>
        public static string RemoveKbConstants(string source)
        {
            source = System.Text.RegularExpressions.Regex.Replace(source, @"\(%KBARTICLE:\d*%\)", "", RegexOptions.IgnoreCase);
            return source;
        }

        /// <summary>
        /// In HTML mode, each message opens a blockquote that stays open while the next messages
        /// are appended, so message k ends up nested k levels deep and all the blockquotes are
        /// closed together at the end. In plain mode, each message is prefixed with as many "&gt;"
        /// as its position in the list.
        /// </summary>
        public static string GetTicketMessageHistory(List<TicketUserMessage> tums, bool toHtml, bool removeRequestorQuote = true, bool wrapHtmlIntoRequestorQuote = true, bool useGetEmbeddedImage = false)
        {
            // The current user is used only for its time zone; when there is no user, the date
            // line is left out of every header.
            var user = MembershipR.GetUser();
            StringBuilder sb = new StringBuilder();
            if (toHtml)
            {
                if (wrapHtmlIntoRequestorQuote)
                {
                    sb.AppendLine("<div class=\"requestor-quote\">");
                }
                int endDivCount = 0;
                foreach (TicketUserMessage ptum in tums)
                {
                    sb.AppendLine("<blockquote type=\"cite\" style=\"margin: 0; padding: 5px 0 0 0; border: none; border-top: 1px solid #B4C1DA;\">");
                    var msgUser = MembershipR.GetUserByUserProviderKey(ptum.UserProviderKey, false);

                    sb.AppendLine("<div>");
                    string fromEmail = null;

                    // Messages received by email show their delivered From address, and messages
                    // sent by outbound email show their sending address. Any other message shows
                    // only its name, HTML-encoded, with the address attribute-encoded inside the
                    // mailto link.
                    if (ptum.Source == TicketUserMessageSourceEnum.Email)
                    {
                        fromEmail = ptum.DeliveredEmailFrom;
                    }
                    else if (ptum.SentViaOutboundEmail)
                    {
                        fromEmail = ptum.SentViaOutboundEmailFrom;
                    }
                    if (!string.IsNullOrEmpty(fromEmail))
                    {
                        sb.AppendLine($"<div><strong>{HttpUtility.HtmlEncode(ptum.FullName)}</strong> &lt;<a href=\"mailto:{HttpUtility.HtmlAttributeEncode(fromEmail)}\">{HttpUtility.HtmlEncode(fromEmail)}</a>&gt;</div>");
                    }
                    else
                    {
                        sb.AppendLine($"<div><strong>{HttpUtility.HtmlEncode(ptum.FullName)}</strong></div>");
                    }
                    if (user != null)
                    {
                        sb.AppendLine($"<div>{TimeZoneInfo.ConvertTimeFromUtc(ptum.CreatedUTC, user.TimeZone).ToString("g")}</div>");
                    }
                    sb.AppendLine("<div style=\"margin-top: 5px; margin-bottom: 20px;\">");
                    if (ptum.Html)
                    {
                        var bodyHtml = ptum.BodyHtml;
                        // The body is passed through RemoveRequestorQuote first when
                        // removeRequestorQuote is set. useGetEmbeddedImage then chooses whether
                        // cid references become GetEmbeddedImage URLs or inline images.
                        if (removeRequestorQuote)
                        {
                            bodyHtml = TicketUserMessageUtils.RemoveRequestorQuote(bodyHtml);
                        }
                        if (useGetEmbeddedImage)
                        {
                            bodyHtml = TicketUserMessageUtils.Cids2GetEmbeddedImages(bodyHtml, ptum.TicketUserMessageAttachments);
                        }
                        else
                        {
                            bodyHtml = TicketUserMessageUtils.Cids2InlineImages(bodyHtml, ptum.TicketUserMessageAttachments);
                        }
                        sb.AppendLine(bodyHtml);
                    }
                    else
                    {
                        sb.AppendLine(PlainText2Html(ptum.Body.Truncate()));
                    }
                    sb.AppendLine("</div>");
                    sb.AppendLine("</div>");
                    // Counts the blockquotes still open, so the loop below closes exactly one for
                    // each message.
                    endDivCount++;
                }
                for (int index = 0; index < endDivCount; index++)
                {
                    sb.AppendLine("</blockquote>");
                }
                if (wrapHtmlIntoRequestorQuote)
                {
                    sb.AppendLine("</div>");
                }
            }
            else
            {
                int incrementalIndex = 1;
                foreach (TicketUserMessage ptum in tums)
                {
                    string prefix = new string('>', incrementalIndex) + " ";
                    // The prefix is added after every "\r\n" in the body, so the second message
                    // "a\r\nb" is written as ">> a" and ">> b"; a bare "\n" gets no prefix.
                    string body = ptum.Body.Truncate().Replace("\r\n", "\r\n" + prefix);
                    sb.AppendLine();
                    sb.AppendLine(prefix + "-----------------------------------------");
                    sb.AppendLine(prefix + $"{ptum.FullName}:");
                    sb.AppendLine(prefix + "-----------------------------------------");
                    sb.AppendLine(prefix);
                    sb.AppendLine(prefix + body);
                    sb.AppendLine(prefix);
                    sb.AppendLine(prefix);
                    incrementalIndex++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Loads the ticket's history messages, leaves out excludeTicketUserMessage when one is
        /// given, and always renders cid images as inline images, with removeRequestorQuote left at
        /// its default.
        /// </summary>
        public static string GetTicketMessageHistory(Ticket ticket, bool toHtml, TicketUserMessage excludeTicketUserMessage = null, bool wrapHtmlIntoRequestorQuote = true)
        {
            var tums = _ticketService.GetTicketUserMessagesForEmailHistory(ticket.Id, true);
            if (excludeTicketUserMessage != null)
            {
                tums = tums.Where(x => x != excludeTicketUserMessage).ToList();
            }
            return GetTicketMessageHistory(tums, toHtml, wrapHtmlIntoRequestorQuote: wrapHtmlIntoRequestorQuote, useGetEmbeddedImage: false);
        }

        /// <summary>
        /// Like the overload above, but the service call also gets the recipient's provider key,
        /// operator and super-operator flags and includePrivateMessages, and the image mode is
        /// passed through.
        /// </summary>
        public static string GetTicketMessageHistory(Ticket ticket, MembershipUserR toUser, bool includePrivateMessages, bool toHtml, TicketUserMessage excludeTicketUserMessage = null, bool wrapHtmlIntoRequestorQuote = true, bool useGetEmbeddedImage = false)
        {
            var tums = _ticketService.GetTicketUserMessagesForEmailHistory(ticket.Id, toUser.UserProviderKey, toUser.IsOperator, toUser.IsSuperOperator, includePrivateMessages, true);
            if (excludeTicketUserMessage != null)
            {
                tums = tums.Where(x => x != excludeTicketUserMessage).ToList();
            }
            return GetTicketMessageHistory(tums, toHtml, wrapHtmlIntoRequestorQuote: wrapHtmlIntoRequestorQuote, useGetEmbeddedImage: useGetEmbeddedImage);
        }

        /// <summary>
        /// Quotes only the last history message, with removeRequestorQuote false so that message
        /// keeps its own quoted content, and uses GetEmbeddedImage URLs; returns null when the
        /// ticket has no such message.
        /// </summary>
        public static string GetTicketMessageHistoryForEmailReply(Ticket ticket, bool toHtml)
        {
            var tum = _ticketService.GetLastTicketUserMessageForEmailHistory(ticket.Id);
            if (tum != null)
            {
                return GetTicketMessageHistory(new List<TicketUserMessage> { tum }, toHtml, false, useGetEmbeddedImage: true);
            }
            return null;
        }

        /// <summary>
        /// For each client, XPathBase finds the quote header node, an optional Regex is kept with
        /// it, and XPathQuote, evaluated from that header node, selects the nodes that move into
        /// the wrapper. Every EmailClient value needs a key here, because DetectEmailQuotes looks
        /// each one up.
        /// </summary>
        public static Dictionary<EmailClient, QuoteTracer> quoteTracers = new Dictionary<EmailClient, QuoteTracer>
        {
            { EmailClient.Outlook, new QuoteTracer(){
                XPathBase = "//div[starts-with(@class, 'WordSection')]/div",
                Regex = new Regex(@".+: .+: .*\d{2}.+: .+: .+", RegexOptions.Singleline, TimeSpan.FromMilliseconds(500)),
                XPathQuote = ". | ./following-sibling::*"
            } },
            { EmailClient.OutlookWeb, new QuoteTracer(){
                XPathBase = "//div[@id=\"divRplyFwdMsg\"]",
                XPathQuote = ". | ./following-sibling::*"
            } },
            { EmailClient.Thunderbird, new QuoteTracer(){
                XPathBase = "//*[@class=\"moz-cite-prefix\"]",
                XPathQuote = ". | ./following-sibling::blockquote[@type=\"cite\"]"
            } },
            { EmailClient.Gmail, new QuoteTracer(){
                XPathBase = "//*[@class=\"gmail_quote\"]",
                XPathQuote = "."
            } },
            { EmailClient.Seznam, new QuoteTracer(){
                XPathBase = "//p[starts-with(text(), '-')]",
                Regex = new Regex(@"--.*--.*:.*[A-Z0-9a-z._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,64}.*:", RegexOptions.Singleline, TimeSpan.FromMilliseconds(500)),
                XPathQuote = ". | ./following-sibling::*[1] | ./following-sibling::blockquote"
            } },
            { EmailClient.Seznam2, new QuoteTracer(){
                XPathBase = "//aside",
                Regex = new Regex(@"--.*--.*:.*[A-Z0-9a-z._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,64}.*:", RegexOptions.Singleline, TimeSpan.FromMilliseconds(500)),
                XPathQuote = ". | ./following-sibling::*[1] | ./following-sibling::blockquote"
            } },
            { EmailClient.eMclient, new QuoteTracer(){
                XPathBase = "//div[starts-with(text(), '-')]",
                Regex = new Regex(@"^----+ .* ----+$", RegexOptions.Multiline),
                XPathQuote = ". | ./following-sibling::*"
            } },
            { EmailClient.Yahoo, new QuoteTracer(){
                XPathBase = "//div[@class=\"yahoo_quoted\"]",
                XPathQuote = "."
            } },
            { EmailClient.iPhone, new QuoteTracer(){
                XPathBase = "//blockquote[@type=\"cite\"]/preceding-sibling::div[1]",
                Regex = new Regex(@".*\d+.*[A-Z0-9a-z._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,64}.*", RegexOptions.Singleline, TimeSpan.FromMilliseconds(500)),
                XPathQuote = ". | ./following-sibling::blockquote"
            } },
            { EmailClient.Apple, new QuoteTracer(){
                XPathBase = "//blockquote[@type=\"cite\"]",
                XPathQuote = "."
            } },
            { EmailClient.AndroidGoogleMail, new QuoteTracer(){
                XPathBase = "/",
                Regex = new Regex(@"----+ .* .* ----+", RegexOptions.Singleline, TimeSpan.FromMilliseconds(500)),
                XPathQuote = "./p[1] | ./p[1]/following-sibling::*"
            } },
            {  EmailClient.Merak, new QuoteTracer(){
                XPathBase = "//div[@class=\"iw_mail\"]",
                XPathQuote = ".//blockquote"
            } },
            { EmailClient.UniversalBlockQuote, new QuoteTracer(){
                XPathBase = "//blockquote",
                XPathQuote = "."
            } }
        };

        /// <summary>
        /// Holds, for one client, the nodes its tracer selected, so DetectEmailQuotes can compare
        /// the candidates by position.
        /// </summary>
        public class DetectedQuoteHeader
        {
            public EmailClient EmailClient;
            public HtmlNodeCollection Nodes;
        }

        /// <summary>
        /// Each value is a key of quoteTracers; enum order is the order in which tracers are tried,
        /// and it only matters when two matches start at the same place.
        /// </summary>
        public enum EmailClient
        {
            Outlook = 0,
            OutlookWeb = 1,
            Thunderbird = 2,
            Gmail = 3,
            Seznam = 4,
            Seznam2 = 5,
            eMclient = 6,
            Yahoo = 7,
            iPhone = 8,
            Apple = 9,
            AndroidGoogleMail = 10,
            Merak = 11,
            UniversalBlockQuote = 12
        }

        /// <summary>
        /// Returns bodyHtml unchanged if it cannot be parsed. Otherwise it returns the
        /// re-serialized document, with the earliest detected quote wrapped when one is found; a
        /// failure during detection is logged and the document is returned as it stands.
        /// </summary>
        public static string DetectEmailQuotes(string bodyHtml)
        {
            HtmlDocument doc = new HtmlDocument();
            try
            {
                doc.LoadHtml(bodyHtml);
            }
            catch (Exception)
            {
                return bodyHtml;
            }
            try
            {
                var detectedQuoteHeaders = new List<DetectedQuoteHeader>();
                foreach (EmailClient item in Enum.GetValues(typeof(EmailClient)))
                {
                    // The whole tracer is passed instead of an XPath string, so its XPathBase and
                    // optional Regex together decide the header node.
                    var node = doc.DocumentNode.SelectSingleNode(quoteTracers[item]);
                    if (node != null)
                    {
                        detectedQuoteHeaders.Add(new DetectedQuoteHeader
                        {
                            EmailClient = item,
                            Nodes = node.SelectNodes(quoteTracers[item].XPathQuote)
                        });
                    }
                }
                // The quote that starts first in the source wins, and the quoted content after it
                // stays inside it. OrderBy is stable, so on equal positions the tracer earlier in
                // the enum is chosen.
                var detectedQuoteHeader = detectedQuoteHeaders.Where(x => x.Nodes != null && x.Nodes.Any()).OrderBy(x => x.Nodes.First().StreamPosition).FirstOrDefault();
                if (detectedQuoteHeader != null)
                {
                    WrapDetectedQuote(doc, ref detectedQuoteHeader.Nodes);
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }

            return doc.DocumentNode.OuterHtml;
        }

        private static void WrapDetectedQuote(HtmlDocument doc, ref HtmlNodeCollection nodes)
        {
            // The wrapper is inserted before the first node while that node is still in the tree,
            // because it is the reference point. The nodes are then detached and appended in
            // collection order, so nodes with other parents also end up under the first node's
            // parent.
            HtmlNode div = doc.CreateElement("div");
            div.SetAttributeValue("class", "requestor-quote");
            nodes[0].ParentNode.InsertBefore(div, nodes[0]);
            foreach (HtmlNode node in nodes)
            {
                node.Remove();
            }
            div.AppendChildren(nodes);
        }
        #endregion
        /// <summary>
        /// Replaces every character below code 32, including tab, CR and LF, with a space, so the
        /// length stays the same; a null text yields an empty string.
        /// </summary>
        public static string RemoveInvalidChars(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] < 32)
                {
                    sb[i] = ' ';
                }
            }
            return sb.ToString();
        }
    }
}
