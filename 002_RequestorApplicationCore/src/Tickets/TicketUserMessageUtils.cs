/*
 * Turns stored ticket messages into HTML for display. CreateMessageBody and
 * CreateRequestorQuoteBody pick the original or current body and handle the requestor-quote div
 * with HtmlAgilityPack. They then rewrite knowledge-base placeholders into action URLs and cid
 * image references into image URLs. The cid helpers share one scheme: find img tags whose src
 * starts with cid:, cut the id out of the attribute, and look it up by ContentId among the message
 * attachments. The cid rewriting returns the body unchanged when there is no HttpContext.Current,
 * while knowledge-base rewriting reads the current request directly.
 */
using HtmlAgilityPack;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace Requestor.Application.Core.Tickets
{
    public class TicketUserMessageUtils
    {
        /// <summary>
        /// Shared by all calls and used only by Cids2InlineImages to load attachment data.
        /// </summary>
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        /// <summary>
        /// The original flag selects the Original body fields instead of the current ones, and only
        /// plain-text bodies are passed through Truncate.
        /// </summary>
        public static string CreateMessageBody(TicketUserMessage tum, bool original)
        {
            // For original bodies HTML is detected by a non-empty BodyHtmlOriginal, while for
            // current bodies the stored Html flag decides.
            var hasHtml = original ? !string.IsNullOrEmpty(tum.BodyHtmlOriginal) : tum.Html; // if message has HTML content
            var bd = original
                ? (hasHtml ? tum.BodyHtmlOriginal : tum.BodyOriginal.Truncate(1048576, false))
                : (hasHtml ? tum.BodyHtml : tum.Body.Truncate(1048576, false));

            if (hasHtml)
            {
                // when html

                if (!tum.FirstMessage) // hide first quoted message when replying the ticket
                {
                    bd = TicketUserMessageUtils.EmptyRequestorQuote(bd);
                }

                bd = ReplaceKbConstantsToUrls(bd);
                bd = Cids2GetEmbeddedImages(bd, tum.TicketUserMessageAttachments);
            }
            else
            {
                // when text only
                bd = StringUtils.PlainText2Html(bd);
                bd = StringUtils.ActiveHyperlinks(bd);
            }

            return bd;
        }

        /// <summary>
        /// Returns only the inner HTML of the requestor-quote div with its links and images
        /// resolved, or null when the body is not HTML or has no such div.
        /// </summary>
        public static string CreateRequestorQuoteBody(TicketUserMessage tum, bool original)
        {
            if ((original && !string.IsNullOrEmpty(tum.BodyHtmlOriginal)) || (!original && tum.Html))
            {
                var bd = original ? tum.BodyHtmlOriginal : tum.BodyHtml;
                bd = GetRequestorQuote(bd);

                // GetRequestorQuote yields null on a missing div or a parse failure, and that null
                // passes straight out to the caller.
                if (bd != null)
                {
                    bd = ReplaceKbConstantsToUrls(bd);
                    bd = Cids2GetEmbeddedImages(bd, tum.TicketUserMessageAttachments);
                    return bd;
                }
            }

            return null;
        }


        /// <summary>
        /// Each placeholder becomes the Article action URL on KnowledgeBase; for example,
        /// %KBARTICLE:42% is replaced by the URL built with id 42.
        /// </summary>
        private static string ReplaceKbConstantsToUrls(string html)
        {
            if (!string.IsNullOrEmpty(html))
            {
                var Url = new UrlHelper(System.Web.HttpContext.Current.Request.RequestContext);
                html = Regex.Replace(html, "%KBARTICLE:\\d*%", match => {
                    // The id is the first digit run inside the matched placeholder.
                    var url = Url.Action("Article", new { controller = "KnowledgeBase", id = Regex.Match(match.Value, @"\d+").Value });
                    return string.Format("{0}", url);
                }, RegexOptions.IgnoreCase);
            }
            return html;
        }

        #region CIDS

        /// <summary>
        /// Carriage returns are dropped and each line feed becomes a br tag, so \r\n and \n both
        /// give a single break.
        /// </summary>
        private static string CRLF2BR(string s)
        {
            return s.Replace("\r", "").Replace("\n", "<br/>");
        }

        /// <summary>
        /// Replaces each cid img tag with a bare img tag pointing at the GetEmbeddedImage action on
        /// Tickets, keyed by the attachment's FileNameGuid.
        /// </summary>
        public static string Cids2GetEmbeddedImages(string bodyHtml, ICollection<TicketUserMessageAttachment> attachments)
        {
            // original with cid tags
            if (System.Web.HttpContext.Current == null) return bodyHtml;
            if (string.IsNullOrEmpty(bodyHtml)) return bodyHtml;

            var bd = bodyHtml;

            var regExImg = new Regex(
              @"<img[^>]*src=[""']cid:[^""'>]*[""'][^>]*>",
              RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Matches come from the unmodified input while replacements accumulate in bd, so
            // earlier rewrites never affect later matching.
            foreach (Match matchImg in regExImg.Matches(bodyHtml))
            {
                var img = matchImg.Value;
                var regExCid = new Regex(
                  @"src=[""']cid:[^""'>]*[""']",
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var matchCid = regExCid.Match(img);
                if (matchCid.Success)
                {
                    var cidtags = matchCid.Value;
                    // Both quote styles give the same 9-character prefix; for src="cid:abc" (13
                    // characters), 13 - 9 - 1 = 3, and the substring yields abc.
                    int iprefix = ("src='cid:").Length;
                    if (cidtags.Length - iprefix - 1 > 0)
                    {
                        var cid = cidtags.Substring(iprefix, cidtags.Length - iprefix - 1);
                        var inline = attachments.FirstOrDefault(x => x.ContentId == cid);
                        if (inline != null)
                        {
                            var urlHelper = new UrlHelper(System.Web.HttpContext.Current.Request.RequestContext);
                            // The whole original tag is replaced, so any other attributes such as
                            // width or alt are lost.
                            var replace = string.Format("<img src=\"{0}\" />", urlHelper.Action("GetEmbeddedImage", "Tickets", new { name = inline.FileNameGuid }));
                            // string.Replace rewrites every identical copy of this tag at once.
                            bd = bd.Replace(img, replace);
                        }
                    }
                }
            }
            return bd;
        }

        /// <summary>
        /// Returns the content ids in document order; an id referenced by several tags appears once
        /// per tag.
        /// </summary>
        public static List<string> GetCids(string bodyHtml)
        {
            var ret = new List<string>();

            var regExImg = new Regex(
              @"<img[^>]*src=[""']cid:[^""'>]*[""'][^>]*>",
              RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match matchImg in regExImg.Matches(bodyHtml))
            {
                var img = matchImg.Value;
                var regExCid = new Regex(
                  @"src=[""']cid:[^""'>]*[""']",
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var matchCid = regExCid.Match(img);
                if (matchCid.Success)
                {
                    var cidtags = matchCid.Value;
                    int iprefix = ("src='cid:").Length;
                    if (cidtags.Length - iprefix - 1 > 0)
                    {
                        var cid = cidtags.Substring(iprefix, cidtags.Length - iprefix - 1);
                        ret.Add(cid);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Same matching as Cids2GetEmbeddedImages, but each resolved tag becomes a data URI
        /// carrying the attachment bytes as base64 with its ContentType.
        /// </summary>
        public static string Cids2InlineImages(string bodyHtml, ICollection<TicketUserMessageAttachment> attachments)
        {
            // original with cid tags
            if (System.Web.HttpContext.Current == null) return bodyHtml;
            if (attachments == null || !attachments.Any()) return bodyHtml;

            var bd = bodyHtml;

            var regExImg = new Regex(
              @"<img[^>]*src=[""']cid:[^""'>]*[""'][^>]*>",
              RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match matchImg in regExImg.Matches(bodyHtml))
            {
                var img = matchImg.Value;
                var regExCid = new Regex(
                  @"src=[""']cid:[^""'>]*[""']",
                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var matchCid = regExCid.Match(img);
                if (matchCid.Success)
                {
                    var cidtags = matchCid.Value;
                    int iprefix = ("src='cid:").Length;
                    if (cidtags.Length - iprefix - 1 > 0)
                    {
                        var cid = cidtags.Substring(iprefix, cidtags.Length - iprefix - 1);
                        var inline = attachments.FirstOrDefault(x => x.ContentId == cid);
                        if (inline != null)
                        {
                            // The attachment is fetched by its FileNameGuid string; if the service
                            // returns null, the tag is left unchanged.
                            var attachment = _ticketService.GetAttachment(inline.FileNameGuid.ToString());
                            if (attachment != null)
                            {
                                var b64 = Convert.ToBase64String(attachment.Data);
                                var replace = string.Format("<img src=\"data:{0};base64,{1}\" />", attachment.ContentType, b64);
                                bd = bd.Replace(img, replace);
                            }

                        }
                    }
                }
            }
            return bd;
        }
        #endregion


        #region RequestorQuote

        /// <summary>
        /// Removes every div whose class attribute is exactly requestor-quote, not divs with
        /// additional classes, and returns the input unchanged if parsing throws.
        /// </summary>
        public static string RemoveRequestorQuote(string bodyHtml)
        {
            var doc = new HtmlDocument();
            try
            {
                doc.LoadHtml(bodyHtml);
                var requestorQuote = doc.DocumentNode.SelectNodes(@"//div[@class=""requestor-quote""]");
                if (requestorQuote != null) foreach (var div in requestorQuote) div.Remove();
                return doc.DocumentNode.OuterHtml;
            }
            catch (Exception)
            {
                return bodyHtml;
            }
        }

        /// <summary>
        /// Only the first matching div is cleared, and the empty div itself stays in the document.
        /// </summary>
        public static string EmptyRequestorQuote(string bodyHtml)
        {
            var doc = new HtmlDocument();
            try
            {
                doc.LoadHtml(bodyHtml);
                var requestorQuote = doc.DocumentNode.SelectSingleNode(@"//div[@class=""requestor-quote""]");
                if (requestorQuote != null) requestorQuote.InnerHtml = string.Empty;
                return doc.DocumentNode.OuterHtml;
            }
            catch (Exception)
            {
                return bodyHtml;
            }
        }

        private static string GetRequestorQuote(string bodyHtml)
        {
            var doc = new HtmlDocument();
            try
            {
                doc.LoadHtml(bodyHtml);
                var requestorQuote = doc.DocumentNode.SelectSingleNode(@"//div[@class=""requestor-quote""]");
                // When no div matches, this dereference throws, the catch swallows it, and null is
                // returned below.
                return requestorQuote.InnerHtml;
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion


    }
}
