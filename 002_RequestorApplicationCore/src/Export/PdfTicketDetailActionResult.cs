/*
 * Renders one ticket's detail as an A4 PDF download using iTextSharp. WriteFile lays out, in
 * order: the subject with a rule, a three-column block of ticket metadata, one two-column table
 * per custom form with values formatted by field type, and then each user message with its body
 * converted to PDF elements. The PDF is built in a memory stream and copied to the response only
 * after the document is closed. PdfRequestorHeaderFooter is attached as the page event, so each
 * finished page gets a footer whose 60 and 50 offsets match the document's left and right margins.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Hosting;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System.Linq;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using System.Web.Caching;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Document = iTextSharp.text.Document;

namespace Requestor.Application.Core.Export
{
    public class PdfTicketDetailActionResult : FileResult
    {
        private ExportTicketDetail _ticketDetail;

        /// <summary>
        /// The MIME type is fixed to application/pdf, and the ticket detail is held until MVC calls
        /// WriteFile.
        /// </summary>
        public PdfTicketDetailActionResult(ExportTicketDetail ticketDetail, string fileDownloadName) : base("application/pdf")
        {
            _ticketDetail = ticketDetail;
            base.FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // Margins are left 60, right 50, top 50 and bottom 80 points. The taller bottom margin
            // leaves room for the footer drawn at y = 50, and the 110 points subtracted from the
            // page width further down equal 60 + 50.
            Document document = new Document(PageSize.A4, 60, 50, 50, 80);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                var pdfWriter = PdfWriter.GetInstance(document, memoryStream);
                // Keeps document.Close() from closing the memory stream, which is read with
                // ToArray afterwards.
                pdfWriter.CloseStream = false;

                document.Open();

                // The page event is attached after Open. OnEndPage then fires as each page is
                // completed, including the last one when Close is called.
                pdfWriter.PageEvent = new PdfRequestorHeaderFooter();

                // Fonts
                BaseFont __bfSourceSansRegular = BaseFont.CreateFont(HostingEnvironment.MapPath(@"~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, false);
                // All three fonts share the Unicode TrueType font loaded just above with
                // Identity-H encoding, so non-Latin characters in ticket data can be drawn.
                Font fontTitleReport = new Font(__bfSourceSansRegular, 10, Font.NORMAL);
                Font fontTitleBold = new Font(__bfSourceSansRegular, 10, Font.BOLD);
                Font fontSubject = new Font(__bfSourceSansRegular, 14, Font.NORMAL);

                // A 1.5-point black rule spanning 100 percent of the width. It is reused after the
                // subject, after the custom forms and after each message.
                LineSeparator lineSeparator = new LineSeparator(1.5f, 100, BaseColor.Black, 1, -1);

                document.Add(new Phrase(_ticketDetail.Subject, fontSubject));
                document.Add(new Paragraph(new Chunk(lineSeparator as IDrawInterface)));

                // An outer borderless table with three equal columns. Each column holds one nested
                // two-column label/value table: identity, people and dates.
                PdfPTable table = new PdfPTable(3);
                table.WidthPercentage = 100;
                table.DefaultCell.Border = 0;
                table.SpacingBefore = 20;
                table.SpacingAfter = 20;

                PdfPTable table1 = new PdfPTable(2);
                table1.WidthPercentage = 100;
                table1.DefaultCell.Border = 0;

                table1.AddCell(new Phrase(LocalizationRes.Id + ":", fontTitleReport));
                table1.AddCell(new Phrase(_ticketDetail.Id, fontTitleReport));

                table1.AddCell(new Phrase(LocalizationRes.Type + ":", fontTitleReport));
                table1.AddCell(new Phrase(_ticketDetail.Type, fontTitleReport));

                PdfPTable table2 = new PdfPTable(2);
                table2.WidthPercentage = 100;
                table2.DefaultCell.Border = 0;

                table2.AddCell(new Phrase(LocalizationRes.Submitter + ":", fontTitleReport));
                table2.AddCell(new Phrase(_ticketDetail.SubmitterFullName, fontTitleReport));

                table2.AddCell(new Phrase(LocalizationRes.Solver + ":", fontTitleReport));
                table2.AddCell(new Phrase(_ticketDetail.SolverName, fontTitleReport));

                // Manager row rules: null or no managers adds no row, one manager uses the
                // singular label, and two or more use the plural label joined by commas. For
                // example, A and B print as "A, B".
                if (_ticketDetail.Managers != null && _ticketDetail.Managers.Count() > 0)
                {
                    if (_ticketDetail.Managers.Count() > 1)
                    {
                        table2.AddCell(new Phrase(LocalizationRes.Managers + ":", fontTitleReport));
                        var managers = string.Join(", ", _ticketDetail.Managers.ToArray());
                        table2.AddCell(new Phrase(managers, fontTitleReport));
                    }
                    else
                    {
                        table2.AddCell(new Phrase(LocalizationRes.Manager + ":", fontTitleReport));
                        table2.AddCell(new Phrase(_ticketDetail.Managers.First(), fontTitleReport));
                    }
                }

                PdfPTable table3 = new PdfPTable(2);
                table3.WidthPercentage = 100;
                table3.DefaultCell.Border = 0;

                table3.AddCell(new Phrase(LocalizationRes.CreatePdf + ":", fontTitleReport));
                table3.AddCell(new Phrase(_ticketDetail.CreateDateTimeFormate, fontTitleReport));

                // The deadline row appears only when DeadlineShow is set, and the solved row only
                // when its formatted text is non-empty.
                if (_ticketDetail.DeadlineShow)
                {
                    table3.AddCell(new Phrase(LocalizationRes.DeadlinePdf + ":", fontTitleReport));
                    table3.AddCell(new Phrase(_ticketDetail.DeadlineTimeFormate, fontTitleReport));
                }

                if (!string.IsNullOrEmpty(_ticketDetail.MarkedAsSolverdFormate))
                {
                    table3.AddCell(new Phrase(LocalizationRes.MarkedAsSolverdPdf + ":", fontTitleReport));
                    table3.AddCell(new Phrase(_ticketDetail.MarkedAsSolverdFormate, fontTitleReport));
                }

                // Each nested table fills one cell of the outer table in order, so the three cells
                // form a single row.
                table.AddCell(table1);
                table.AddCell(table2);
                table.AddCell(table3);

                document.Add(table);

                // CustomFormFieldData
                if (_ticketDetail.CustomFormFieldsAndData != null && _ticketDetail.CustomFormFieldsAndData.Any())
                {
                    // Entries are grouped by consecutive custom form id. The start value of -1
                    // differs from the first entry's id, so the first entry opens the first table.
                    // Each later change of id adds the finished table to the document and starts a
                    // new one.
                    int currentCustomFormId = -1;
                    PdfPTable customFormTable = null;

                    foreach (var customFormFieldsAndData in _ticketDetail.CustomFormFieldsAndData)
                    {
                        if (currentCustomFormId != customFormFieldsAndData.customFormField.CustomForm.Id)
                        {
                            if (customFormTable != null)
                            {
                                document.Add(customFormTable);
                            }

                            // New CustomForm
                            currentCustomFormId = customFormFieldsAndData.customFormField.CustomForm.Id;
                            customFormTable = new PdfPTable(2);
                            customFormTable.WidthPercentage = 100;
                            customFormTable.SpacingAfter = 10;

                            // The heading cell spans both columns, so the title and value cells
                            // that follow line up in pairs.
                            customFormTable.AddCell(new PdfPCell(new Phrase(LocalizationRes.UsersForm + " - " + customFormFieldsAndData.customFormField.CustomForm.Name, fontTitleBold))
                            {
                                Colspan = 2
                            });
                        }

                        // Every entry adds exactly two cells: its title here and one value cell
                        // below. This keeps the two-column rows aligned even when no data is
                        // stored.
                        customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormField.Title, fontTitleReport));

                        if (customFormFieldsAndData.customFormFieldDataTicket != null)
                        {
                            switch (customFormFieldsAndData.customFormField.Type)
                            {
                                case CustomFieldTypeEnum.CheckBox:
                                    // A null checkbox value prints as empty, while true and false
                                    // print the localized yes and no.
                                    customFormTable.AddCell(new Phrase((customFormFieldsAndData.customFormFieldDataTicket.CheckBoxValue.HasValue ? (customFormFieldsAndData.customFormFieldDataTicket.CheckBoxValue.Value ? LocalizationRes.yes : LocalizationRes.no) : string.Empty), fontTitleReport));
                                    break;
                                case CustomFieldTypeEnum.Textbox:
                                case CustomFieldTypeEnum.RegularExpression:
                                    customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormFieldDataTicket.TextBoxValue, fontTitleReport));
                                    break;
                                case CustomFieldTypeEnum.Decimal:
                                    customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormFieldDataTicket.DecimalValue.ToString(), fontTitleReport));
                                    break;
                                case CustomFieldTypeEnum.Numeric:
                                    customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormFieldDataTicket.IntegerValue.ToString(), fontTitleReport));
                                    break;
                                case CustomFieldTypeEnum.CheckBoxList:
                                    // A checkbox list is shown as a nested one-column table placed
                                    // in the single value cell, with one "title: yes/no" line per
                                    // item.
                                    var multipleCheckBoxTable = new PdfPTable(1);
                                    multipleCheckBoxTable.WidthPercentage = 100;
                                    multipleCheckBoxTable.DefaultCell.Border = 0;
                                    foreach (var c in customFormFieldsAndData.customFormFieldDataTicket.CustomFormFieldItemsData)
                                    {
                                        multipleCheckBoxTable.AddCell(new Phrase(c.CustomFormFieldItem.Title + ": " + (c.CheckBoxValue ? LocalizationRes.yes : LocalizationRes.no), fontTitleReport));
                                    }
                                    customFormTable.AddCell(multipleCheckBoxTable);
                                    break;
                                case CustomFieldTypeEnum.Date:
                                    customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormFieldDataTicket.DateValue.HasValue ? customFormFieldsAndData.customFormFieldDataTicket.DateValue.Value.ToShortDateString() : string.Empty, fontTitleReport));
                                    break;
                                case CustomFieldTypeEnum.DropDown:
                                    // A drop-down shows the selected item's title only when an
                                    // item id is set; otherwise the cell is empty.
                                    if (customFormFieldsAndData.customFormFieldDataTicket.SelectedCustomFormFieldItemId.HasValue)
                                    {
                                        customFormTable.AddCell(new Phrase(customFormFieldsAndData.customFormFieldDataTicket.SelectedCustomFormFieldItem.Title, fontTitleReport));
                                    }
                                    else {
                                        customFormTable.AddCell(new Phrase(string.Empty, fontTitleReport));
                                    }
                                    break;
                                case CustomFieldTypeEnum.Time:
                                    // Time fields store seconds in IntegerValue. For example, 5400
                                    // becomes a TimeSpan of 1 h 30 min before
                                    // StringUtils.TimeSpan2Text formats it.
                                    if (customFormFieldsAndData.customFormFieldDataTicket.IntegerValue.HasValue){
                                        customFormTable.AddCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(customFormFieldsAndData.customFormFieldDataTicket.IntegerValue.Value), false), fontTitleReport));
                                    }
                                    else
                                    {
                                        customFormTable.AddCell(new Phrase(string.Empty, fontTitleReport));
                                    }
                                    break;
                                default:
                                    // Any field type not handled above still fills its value cell,
                                    // using the literal text UNDEFINED.
                                    customFormTable.AddCell(new Phrase("UNDEFINED", fontTitleReport));
                                    break;
                            }
                        }
                        else
                        {
                            customFormTable.AddCell(new Phrase(string.Empty, fontTitleReport));
                        }
                    }

                    // The last open table is added here, because inside the loop a table is only
                    // added when the next form begins.
                    document.Add(customFormTable);
                }

                document.Add(new Paragraph(new Chunk(lineSeparator as IDrawInterface)));


                // Messages
                foreach (var message in _ticketDetail.Messages)
                {
                    // Only TicketUserMessage entries are rendered; other message kinds are skipped
                    // without a separator.
                    var userMessage = message.ticketMessage as TicketUserMessage;

                    // The HTML body is used when present. Otherwise the plain body is passed
                    // through Truncate with a limit of 1024 * 100 = 102400, and the message's
                    // attachments go to the converter with it.
                    if (userMessage != null)
                    {
                        // The header line shows the author and the creation time, converted from
                        // UTC into the time zone of the user attached to the ticket detail.
                        document.Add(new Chunk(userMessage.FullName + " " + string.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(userMessage.CreatedUTC, _ticketDetail.User.TimeZone)) + "\n", fontTitleReport));
                        
                        // HTML message
                        foreach (var element in StringUtils.TicketMessageToPdfElements(userMessage.BodyHtml ?? userMessage.Body.Truncate(1024 * 100, false), fontTitleReport, userMessage.TicketUserMessageAttachments.ToList()))
                        {
                            if (element is Image)
                            {
                                Image img = element as Image;
                                Rectangle pageWidth = PageSize.A4;

                                // Images wider than the 485-point text area are scaled
                                // proportionally; 485 is A4's 595 points minus 110 points of side
                                // margins. For example, a 970 x 600 image gets a ratio of 0.5 and
                                // becomes 485 x 300. Narrower images keep their size.
                                if (img.Width > pageWidth.Width - 110)
                                {
                                    var ratio = (pageWidth.Width - 110) / img.Width;
                                    img.ScaleAbsolute(pageWidth.Width - 110, img.Height * ratio);
                                }

                                // Wrapping the image in a Chunk with changeLeading true places it
                                // inline and lets the line height grow to fit it.
                                document.Add(new Chunk(img, 0, 0, true));
                            }
                            else
                            {
                                document.Add(element);
                            }
                        }

                        document.Add(new Paragraph(new Chunk(lineSeparator as IDrawInterface)));
                    }
                }

                // Close completes the PDF, firing the last OnEndPage and writing the remaining
                // output into the memory stream. The bytes can only be copied after this.
                document.Close();

                byte[] bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }

        }
    }

    /// <summary>
    /// A page event that draws a footer on each page as that page ends.
    /// </summary>
    public class PdfRequestorHeaderFooter : PdfPageEventHelper
    {
        /// <summary>
        /// Runs once per finished page and reloads the font and the current user each time. It then
        /// draws a borderless two-cell row: the local time plus "Requestor" on the left, and the
        /// localized page label and number on the right.
        /// </summary>
        public override void OnEndPage(PdfWriter writer, Document doc)
        {
            
            // Fonts
            BaseFont __bfSourceSansRegular = BaseFont.CreateFont(HostingEnvironment.MapPath(@"~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, false);
            Font fontSubject = new Font(__bfSourceSansRegular, 9, Font.NORMAL);
            
            MembershipUserR user = MembershipR.GetUser();

            Phrase left = new Phrase(string.Format("{0:g} Requestor", TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, user.TimeZone)), fontSubject);
            Phrase right = new Phrase(string.Format("{0} {1}", LocalizationRes.Page, doc.PageNumber), fontSubject);

            // WriteSelectedRows needs TotalWidth to be set. The page width minus the 60 and 50
            // side margins gives 485 points on A4.
            PdfPTable table = new PdfPTable(2) { TotalWidth = doc.PageSize.Width - 60 - 50, HorizontalAlignment = Element.ALIGN_CENTER };

            table.DefaultCell.Border = 0;
            PdfPCell leftCell = new PdfPCell(left);
            leftCell.HorizontalAlignment = Element.ALIGN_LEFT;
            leftCell.Border = 0;

            table.AddCell(leftCell);
            PdfPCell rightCell = new PdfPCell(right);
            rightCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            rightCell.Border = 0;
            table.AddCell(rightCell);

            // Writes all rows (0 to -1) straight onto the page canvas, with the table's top-left
            // corner at x = 60 and y = 50 from the bottom. That position lies inside the 80-point
            // bottom margin, below the body text area.
            table.WriteSelectedRows(0, -1, 60, 50, writer.DirectContent);
        }
    }

}
