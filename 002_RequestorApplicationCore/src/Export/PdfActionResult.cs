/*
 * Streams ticket export data to the browser as a downloadable PDF. The constructor keeps the
 * tickets and download name. WriteFile lays out an A4 document in memory and then copies the
 * finished bytes to the response. WriteList turns each ticket row into a borderless label/value
 * table, with a horizontal rule between rows.
 */
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Export
{
    public class PdfActionResult : FileResult
    {
        #region Private Fields

        private ExportTickets _tickets;

        #endregion Private Fields

        #region Public Constructors

        public PdfActionResult(ExportTickets tickets, string fileDownloadName) : base("application/pdf")
        {
            _tickets = tickets;
            base.FileDownloadName = fileDownloadName;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void WriteFile(HttpResponseBase response)
        {
            // Margins are 60 left, 50 right, 50 top and 80 bottom, in points.
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 60, 50, 50, 80);

            var document = response.OutputStream;

            using (var memoryStream = new MemoryStream())
            {
                var writer = PdfWriter.GetInstance(doc, memoryStream);
                // Stops doc.Close from closing the memory stream; the using block disposes it
                // after the bytes are copied.
                writer.CloseStream = false;

                doc.Open();

                writer.PageEvent = new PdfRequestorHeaderFooter();

                // With no rows, a single localized notice paragraph is written, so the PDF still
                // has content.
                if (_tickets.Rows.Count > 0)
                {
                    WriteList(doc);
                }
                else
                {
                    doc.Add(new iTextSharp.text.Paragraph(LocalizationRes.PdfNoTickets));
                }

                doc.Close();

                byte[] bytes = memoryStream.ToArray();

                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }

        private void WriteList(iTextSharp.text.Document doc)
        {
            // Loads the font on every call with Identity-H encoding, unembedded, so Unicode text
            // in labels and fields can be drawn.
            var exBaseFont = iTextSharp.text.pdf.BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font utf8Font = new iTextSharp.text.Font(exBaseFont, 10, (int)iTextSharp.text.Font.NORMAL);

            // The label column takes one third of the width and the value column two thirds.
            float[] widths = new float[] { 1f, 2f };
            LineSeparator separatorLine = new LineSeparator(1.5F, 100, iTextSharp.text.BaseColor.Black, iTextSharp.text.Element.ALIGN_CENTER, 0);

            for (var j = 0; j < _tickets.Rows.Count; j++)
            {
                // Rules go only between tables, so n rows give n-1 separators.
                if (j > 0)
                {
                    doc.Add(separatorLine);
                }

                PdfPTable table = new PdfPTable(2);
                table.WidthPercentage = 100;
                table.SetWidths(widths);
                table.DefaultCell.Border = PdfPCell.NO_BORDER;
                table.SpacingBefore = 20f; // Space before table
                table.SpacingAfter = 20f;  // Space after table

                for (var i = 0; i < _tickets.Header.Count; i++)
                {
                    // Header names drive the loop, so a missing or null field also drops its
                    // label, and fields past the header count never print. For example, three
                    // headers with fields [a, null] give one line: header 0 with a.
                    if (i < _tickets.Rows[j].Fields.Count && _tickets.Rows[j].Fields[i] != null)
                    {
                        table.AddCell(new iTextSharp.text.Phrase(_tickets.Header[i], utf8Font));
                        table.AddCell(new iTextSharp.text.Phrase(_tickets.Rows[j].Fields[i].ToString(), utf8Font));
                    }
                }

                doc.Add(table);
            }
        }

        #endregion Protected Methods
    }
}
