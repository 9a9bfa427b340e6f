/*
 * Renders a knowledge-base article as an A4 PDF download: its title in 14 pt, a horizontal rule,
 * then the body elements produced from the article HTML by StringUtils.TicketMessageToPdfElements.
 * The PDF is built in a MemoryStream and copied to the response only after the document is closed.
 */
using System.IO;
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Requestor.Application.Core.Utils;

namespace Requestor.Application.Core.Export
{
    public class PdfArticleExportActionResult : FileResult
    {
        private KbArticle _article;

        public PdfArticleExportActionResult(KbArticle article, string fileDownloadName) : base("application/pdf")
        {
            this._article = article;
            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // The margins are 60 left, 50 right, 50 top and 80 bottom, in points.
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 60, 50, 50, 80);
            var outputStream = response.OutputStream;

            using (var memoryStream = new MemoryStream())
            {
                // CloseStream = false keeps doc.Close() from closing memoryStream along with the
                // PDF.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, memoryStream).CloseStream = false;
                doc.Open();

                // prepare fonts
                var bfontName = BaseFont.CreateFont(System.Web.Hosting.HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                var nameFont = new iTextSharp.text.Font(bfontName, 10, iTextSharp.text.Font.NORMAL);
                var titleFont = new iTextSharp.text.Font(bfontName, 14, iTextSharp.text.Font.NORMAL);

                // Create an instance of the LineSeparator class
                LineSeparator line = new LineSeparator(1.5f, 100f, BaseColor.Black,1, -1);

                doc.Add(new Phrase(_article.Title, titleFont));
                doc.Add(new Paragraph(new Chunk(line)));

                foreach (var msgElem in Utils.StringUtils.TicketMessageToPdfElements(_article.TextHtml, nameFont))
                {
                    if (msgElem is iTextSharp.text.Image)
                    {
                        var image = msgElem as iTextSharp.text.Image;
                        //Scale to ViewportWidth
                        var viewport = iTextSharp.text.PageSize.A4;
                        // 110 is the sum of the 60 and 50 side margins. Wider images are scaled to
                        // fit with their aspect ratio kept. On A4 (595 pt wide), a 970 × 600 image
                        // gets scale 485/970 = 0.5 and becomes 485 × 300.
                        if (image.Width > (viewport.Width - 110))
                        {
                            float scalePercent = (viewport.Width - 110) / image.Width;
                            image.ScaleAbsolute(viewport.Width - 110, image.Height * scalePercent);
                        }
                        // The image is wrapped in a Chunk with changeLeading true, so the line
                        // height grows to fit the image.
                        doc.Add(new iTextSharp.text.Chunk(image, 0, 0, true));
                    }    
                    else doc.Add(msgElem);
                }

                doc.Close();

                // ToArray copies only the bytes actually written.
                byte[] bytesInStream = memoryStream.ToArray(); // simpler way of converting to array
                response.OutputStream.Write(bytesInStream, 0, bytesInStream.Length);
            }

        }
    }
}
