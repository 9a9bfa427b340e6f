/*
 * Renders one or more chat sessions into a single PDF and sends it to the HTTP response as a file
 * download. Each constructor fixes the session list and the download name. WriteFile, which MVC
 * calls when the result executes, builds the whole document in a memory stream and only then
 * copies the bytes to the response. HasText decides for each message type whether the message's
 * text or its type name is printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Document = iTextSharp.text.Document;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// Streams chat sessions as a PDF download: for each session its chat profile, start (UTC) and
    /// guest, a horizontal rule, then its messages in order of date with the sender's name.
    /// </summary>
    public class PdfExportChatSessionResult : FileResult
    {
        private readonly List<ChatGuestSession> _chatSessions;

        public PdfExportChatSessionResult(ChatGuestSession chatSession) : base("application/pdf")
        {
            _chatSessions = new List<ChatGuestSession> { chatSession };
            // The download name for a single session carries its Id, e.g. "Chat session 42.pdf".
            FileDownloadName = string.Format("Chat session {0}.pdf", chatSession.Id);
        }

        public PdfExportChatSessionResult(IEnumerable<ChatGuestSession> chatSessions) : base("application/pdf")
        {
            // Several sessions are printed oldest first, and the list is built here, so the order
            // and content are fixed before WriteFile runs.
            _chatSessions = chatSessions.OrderBy(s => s.CreationDateUtc).ToList();
            FileDownloadName = "Chat sessions.pdf";
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // Same page and margins as the other PDF exports.
            var document = new Document(PageSize.A4, 60, 50, 50, 80);
            using (var memoryStream = new MemoryStream())
            {
                PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);
                // Keeps document.Close() from closing the memory stream, which the using block
                // owns and which is still read after Close.
                writer.CloseStream = false;
                document.Open();

                // Identity-H encoding lets the font's Unicode range be used for profile names,
                // guest names and message text.
                var baseFont = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"),
                    BaseFont.IDENTITY_H, false);
                var font10 = new Font(baseFont, 10, Font.NORMAL);
                var font10Bold = new Font(baseFont, 10, Font.BOLD);
                var font14 = new Font(baseFont, 14, Font.NORMAL);
                // A black rule 1.5 points thick across the full width, drawn under each session's
                // heading.
                var ld = new LineSeparator(1.5F, 100, BaseColor.Black, Element.ALIGN_CENTER, -1);

                foreach (var chatSession in _chatSessions)
                {
                    // The chat form's name is preferred over the guest id, and when both are null
                    // or empty no guest line is added.
                    var guest = chatSession.ChatForm?.Name ?? chatSession.GuestId;
                    document.Add(new Paragraph(string.Format("{0} - {1:yyyy-MM-dd HH:mm} UTC", chatSession.ChatProfile?.Name, chatSession.CreationDateUtc), font14));
                    if (!string.IsNullOrEmpty(guest))
                    {
                        document.Add(new Paragraph(guest, font10));
                    }
                    document.Add(new Paragraph(new Chunk(ld)));

                    // Messages with the same Date are ordered by Id, so their order does not
                    // depend on how the collection was loaded.
                    foreach (var message in chatSession.ChatMessages.OrderBy(m => m.Date).ThenBy(m => m.Id))
                    {
                        var paragraph = new Paragraph();
                        paragraph.Add(new Chunk(string.Format("{0:HH:mm:ss} {1}: ", message.Date, message.SenderFullName), font10Bold));
                        // Messages that carry text show it; the others (joins, leaves, attachments,
                        // calls) show what happened.
                        paragraph.Add(new Chunk(HasText(message.Type) ? message.Text ?? string.Empty : message.Type.ToString(), font10));
                        document.Add(paragraph);
                    }

                    document.Add(new Paragraph(" ", font10));
                }

                // Close must come before ToArray, since the PDF bytes are complete only once the
                // document is closed.
                document.Close();
                var bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Returns true for the message types whose Text is printed; every other type prints its
        /// type name instead.
        /// </summary>
        private static bool HasText(ChatMessageType type)
        {
            switch (type)
            {
                case ChatMessageType.Common:
                case ChatMessageType.Automation:
                case ChatMessageType.BotCommon:
                case ChatMessageType.OfflineMessage:
                case ChatMessageType.FormPostedTemplateA:
                    return true;
                default:
                    return false;
            }
        }
    }
}
