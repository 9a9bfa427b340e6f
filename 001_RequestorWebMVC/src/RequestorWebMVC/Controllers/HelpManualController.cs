/*
 * Serves one section of a culture-specific HTML help manual as JSON. Part maps the request
 * thread's language to a help file, reads it, and lets GetSection cut out the heading and body
 * around the requested anchor text. GetSection backs up from the anchor to the nearest h1–h4
 * heading, takes its text as title, and returns what follows up to the next heading of equal or
 * higher rank. A missing file yields a status and message object instead.
 */
using Requestor.Application.Core.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Hosting;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
	public class HelpManualController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public JsonResult Part(string anchor)
        {
            // The file name follows the thread's culture, so a German culture gives help.de.html;
            // no other language is tried as a fallback.
            var fileInfo = new FileInfo(HostingEnvironment.MapPath($"~/Views/HelpManual/help.{Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName}.html"));
            if (fileInfo.Exists)
            {
                var html = System.IO.File.ReadAllText(fileInfo.FullName, System.Text.Encoding.UTF8);
                string title, partHtml;
                GetSection(anchor, html, out title, out partHtml);
                var result = new
                {
                    Title = title,
                    Content = partHtml,
                    WebHelp = Url.Content($"~/WebHelp/{Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToLower()}/Admin")
				};
                return Json(result);
            }
            return Json(new
            {
                Status = "ERROR",
                Message = $"Help file {fileInfo.Name} not found."
            });
        }

        private void GetSection(string anchor, string html, out string title, out string content)
        {
            // If no heading precedes the anchor, or its closing tag is missing, the anchor is kept
            // as title and the whole file as content.
            title = anchor;
            content = html;

            int startIndexOfAnchorTag = html.IndexOf(anchor);
            if (startIndexOfAnchorTag != -1)
            {
                // Max over the four LastIndexOf results picks the heading nearest before the
                // anchor: with <h2> at 300, <h3> at 420 and the anchor at 500, the <h3> wins. The
                // result is -1 only when no heading exists.
                int startIndexOfTitle = (new List<int>() { html.LastIndexOf("<h1>", startIndexOfAnchorTag), html.LastIndexOf("<h2>", startIndexOfAnchorTag), html.LastIndexOf("<h3>", startIndexOfAnchorTag), html.LastIndexOf("<h4>", startIndexOfAnchorTag) }).Max();
                if (startIndexOfTitle != -1)
                {
                    // "<h?>" only supplies the length 4, so only one-digit heading levels are
                    // handled.
                    var startTitleTag = html.Substring(startIndexOfTitle, "<h?>".Length);
                    var endTitleTag = startTitleTag.Insert(1, "/");
                    var startEndTitleTag = html.IndexOf(endTitleTag, startIndexOfTitle);
                    if (startEndTitleTag != -1)
                    {
                        title = html.Substring(startIndexOfTitle + "<h?>".Length, startEndTitleTag - (startIndexOfTitle + "<h?>".Length)).RemoveHtmlEntities();

                        List<int> nextIdxSections = new List<int>();
                        // For an h3 this searches <h3>, <h2> and <h1> after the title, so deeper
                        // subheadings stay inside the section.
                        for (int len = int.Parse(startTitleTag.Substring(2, 1)); len > 0; len--)
                        {
                            int temp = html.IndexOf($"<h{ len}>", startIndexOfTitle + 1);
                            // A level that does not occur becomes int.MaxValue, so Min skips it.
                            nextIdxSections.Add(temp != -1 ? temp : int.MaxValue);
                        }

                        int startIndexOfNextSection = nextIdxSections.Min();
                        if (startIndexOfNextSection == int.MaxValue)
                        {
                            // With no later heading, the content runs to the end of the file; 5 is
                            // the length of the closing tag.
                            content = html.Substring(startEndTitleTag + "</h?>".Length);
                        }
                        else
                        {
                            content = html.Substring(startEndTitleTag + "</h?>".Length, startIndexOfNextSection - (startEndTitleTag + "</h?>".Length));
                        }
                    }
                }
            }
            else
            {
                title = "Cannot found anchor " + anchor;
            }
        }
	}
}
