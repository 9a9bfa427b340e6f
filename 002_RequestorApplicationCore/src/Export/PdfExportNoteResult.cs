/*
 * Renders a note as an A4 PDF and sends it as a file download. WriteFile builds the whole document
 * in a memory buffer. It writes the note title in 14 pt, then a horizontal rule, then each element
 * that StringUtils.TicketMessageToPdfElements produces from the note text in 10 pt. Images wider
 * than the text column are shrunk to fit. The buffered bytes are copied to the response only after
 * the document is closed.
 */
using Requestor.Application.Core.Utils;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using Document = iTextSharp.text.Document;

namespace Requestor.Application.Core.Export
{
    public class PdfExportNoteResult : FileResult
    {
        private readonly Note _note;

        public PdfExportNoteResult(Note note, string fileDownloadName) : base("application/pdf")
        {
            _note = note;
            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // The margins are 60 left, 50 right, 50 top and 80 bottom, in points.
            var document = new Document(PageSize.A4, 60, 50, 50, 80);
            var outputStream = response.OutputStream;
            using (var memoryStream = new MemoryStream())
            {
                PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);
                // The writer must not close memoryStream when the document closes, because the
                // bytes are read from it afterwards.
                writer.CloseStream = false;
                document.Open();

                // IDENTITY_H encoding lets the font render any Unicode glyph in the note. The
                // false argument leaves the font unembedded.
                var baseFont = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"),
                    BaseFont.IDENTITY_H, false);
                var font10 = new Font(baseFont, 10, Font.NORMAL);
                var font14 = new Font(baseFont, 14, Font.NORMAL);
                // Draws a black 1.5 pt rule across 100% of the column width, placed 1 pt below the
                // baseline.
                var ld = new LineSeparator(1.5F, 100, BaseColor.Black, Element.ALIGN_CENTER, -1);

                document.Add(new Phrase(_note.Title, font14));
                document.Add(new Paragraph(new Chunk(ld)));


                foreach (var element in StringUtils.TicketMessageToPdfElements(_note.Text, font10))
                {
                    if (element is Image)
                    {
                        var im = element as Image;
                        var pageSize = PageSize.A4;
                        // 110 is the sum of the left and right margins, so the usable width on A4
                        // (595 pt) is 485 pt. For example, a 970×400 image gets a scale of 0.5 and
                        // becomes 485×200, which keeps its aspect ratio.
                        if (im.Width > pageSize.Width - 110)
                        {
                            var scalePerc = (pageSize.Width - 110) / im.Width;
                            im.ScaleAbsolute(pageSize.Width - 110, im.Height * scalePerc);
                        }

                        // Wrapping the image in a Chunk with changeLeading true places it inline
                        // and grows the line height to match.
                        document.Add(new Chunk(im, 0, 0, true));
                    }
                    else
                    {
                        document.Add(element);
                    }
                }

                // Closing finishes the PDF structure, so it must happen before
                // memoryStream.ToArray.
                document.Close();
                var bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
