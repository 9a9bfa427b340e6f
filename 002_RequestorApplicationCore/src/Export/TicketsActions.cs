/*
 * Renders tracked work-time rows as a downloadable report, either a landscape A4 PDF or a
 * semicolon-separated CSV. Each result class receives its rows and settings through its
 * constructor, and MVC calls WriteFile when the result executes. WriteFile builds the whole file
 * in a MemoryStream and then copies the bytes to the response. Entry dates are stored in UTC and
 * converted to the time zone of the user returned by MembershipR.GetUser(). The PDF groups rows by
 * comparing each row's key with the previous row's, so rows must arrive sorted by group key and
 * then ticket, or the same header appears more than once.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Requestor.Application.Core.Export
{

    /// <summary>
    /// PDF result: a heading, a borderless summary of the applied filters, then a six-column
    /// worksheet grouped by the chosen System2GroupTypeEnum with group subtotals, per-ticket totals
    /// and a grand total.
    /// </summary>
    public class PdfSystem2ReportExportActionResult : FileResult
    {
        /// <summary>
        /// Worksheet rows in display order; null or empty still produces a PDF, just with an empty
        /// worksheet table.
        /// </summary>
        private List<WorkSheetForTicketResult> _data;
        /// <summary>
        /// Grouping dimension; it chooses which column is dropped from the worksheet and which key
        /// starts a new group.
        /// </summary>
        private System2GroupTypeEnum _type;
        private string _timespan;
        /// <summary>
        /// Ticket type values as ints, cast to TicketTypeEnum to get their localized names.
        /// </summary>
        private List<int> _ticketTypes;
        /// <summary>
        /// The filter lists are only printed in the summary, never applied to _data; a null or
        /// empty list hides its summary row.
        /// </summary>
        private List<string> _users;
        private List<string> _services;
        private List<string> _customers;
        public PdfSystem2ReportExportActionResult(List<WorkSheetForTicketResult> data, System2GroupTypeEnum type, string timespan,
            List<int> ticketTypes, List<string> users, List<string> services, List<string> customers, string fileDownloadName) : base("application/pdf")
        {
            _customers = customers;
            _timespan = timespan;
            _services = services;
            _ticketTypes = ticketTypes;
            _users = users;
            _type = type;
            _data = data;
            FileDownloadName = fileDownloadName;
        }
        /// <summary>
        /// Lays the document out into memory, closes it, then writes the finished bytes to the
        /// response in one call.
        /// </summary>
        protected override void WriteFile(HttpResponseBase response)
        {
            // Last-seen group keys; only the one matching _type is used, and id is shared by the
            // Service and Customer modes.
            int? id = null;
            TicketTypeEnum? type = null;
            string userName = "";
            // Forces a header before the first row even when its key equals the initial value,
            // such as an empty user key or a null id.
            bool firstGroup = true;
            // Set to -1 so the first row always opens a ticket block.
            int ticketId = -1;

            // Last-seen local date in Timespan mode; the first header comes from firstGroup, not
            // from this value.
            DateTime tm = DateTime.Now;

            // Gives the time zone used to turn each UTC TrackTimeDate into a local calendar date.
            MembershipUserR user = MembershipR.GetUser();

            // step 1: creation of a document-object
            Document document = new Document(PageSize.A4, 60, 50, 50, 80);
            // Swaps width and height for landscape so six columns fit; the margins from the
            // constructor stay.
            document.SetPageSize(PageSize.A4.Rotate());

            Stream outputStream = response.OutputStream;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // step 2:
                // we create a writer that listens to the document
                // and directs a PDF-stream to a memory stream
                PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);
                // Keeps the MemoryStream open after document.Close(), so the using block is the
                // one that disposes it.
                writer.CloseStream = false;

                // step 3: we open the document
                document.Open();

                // Identity-H encoding lets the font print any Unicode character found in the
                // localized texts and data.
                BaseFont parentBaseFont = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, false);
                iTextSharp.text.Font font = new iTextSharp.text.Font(parentBaseFont, 10f, Font.NORMAL);
                iTextSharp.text.Font fontb = new iTextSharp.text.Font(parentBaseFont, 10f, Font.BOLD);
                iTextSharp.text.Font headingBlueTextFont = new iTextSharp.text.Font(parentBaseFont, 14f, iTextSharp.text.Font.NORMAL);
                LineSeparator HRLine = new LineSeparator(1.5f, 100f, BaseColor.Black, Element.ALIGN_CENTER, -1);
                document.Add(new Phrase(LocalizationRes.StatementOfWork, headingBlueTextFont));
                document.Add(new Paragraph(new Chunk(HRLine)));

                // Two-column label/value table with no cell borders; time period and grouping are
                // always listed, the filters only when set.
                PdfPTable table = new PdfPTable(2);
                table.SpacingBefore = 5f;
                table.SpacingAfter = 10f;
                table.WidthPercentage = 100;
                table.DefaultCell.Border = 0;
                table.AddCell(new Phrase(LocalizationRes.TimePeriod, font));
                table.AddCell(new Phrase(_timespan, font));
                if (_users != null && _users.Count > 0)
                {
                    table.AddCell(new Phrase(LocalizationRes.User, font));
                    table.AddCell(new Phrase(String.Join(", ", _users), font));
                }
                if (_ticketTypes != null && _ticketTypes.Count > 0)
                {
                    table.AddCell(new Phrase(LocalizationRes.TicketType, font));
                    table.AddCell(new Phrase(String.Join(", ", _ticketTypes.Select(sl=> Languages.GetText((TicketTypeEnum)sl))), font));
                }
                if (_services != null && _services.Count > 0)
                {
                    table.AddCell(new Phrase(LocalizationRes.Service, font));
                    table.AddCell(new Phrase(String.Join(", ", _services), font));
                }
                if (_customers != null && _customers.Count > 0)
                {
                    table.AddCell(new Phrase(LocalizationRes.Customer, font));
                    table.AddCell(new Phrase(String.Join(", ", _customers), font));
                }
                table.AddCell(new Phrase(LocalizationRes.GroupBy, font));
                table.AddCell(new Phrase(Languages.GetText(_type), font));
                document.Add(table);

                // When _type is one of the five grouping values, the header is a blank subject
                // cell, four of the five dimension columns and Hours: 1 + 4 + 1 = 6 cells, so each
                // row lines up.
                PdfPTable tableWorksheet = new PdfPTable(6);
                tableWorksheet.HorizontalAlignment = 10;
                tableWorksheet.SpacingBefore = 5f;
                // Repeats the column header row at the top of every page the table spans.
                tableWorksheet.HeaderRows = 1;
                tableWorksheet.SpacingAfter = 10f;
                tableWorksheet.WidthPercentage = 100;

                if (_data != null && _data.Count > 0)
                {
                    tableWorksheet.AddCell(new Phrase("", font));
                    if (this._type != System2GroupTypeEnum.TicketType) tableWorksheet.AddCell(new Phrase(LocalizationRes.Type, font));
                    if (this._type != System2GroupTypeEnum.Service) tableWorksheet.AddCell(new Phrase(LocalizationRes.Service, font));
                    if (this._type != System2GroupTypeEnum.Timespan) tableWorksheet.AddCell(new Phrase(LocalizationRes.Date, font));
                    if (this._type != System2GroupTypeEnum.Customer) tableWorksheet.AddCell(new Phrase(LocalizationRes.Customer, font));
                    if (this._type != System2GroupTypeEnum.User) tableWorksheet.AddCell(new Phrase(LocalizationRes.User, font));
                    tableWorksheet.AddCell(new Phrase(LocalizationRes.Hours, font));
                    foreach (WorkSheetForTicketResult data in _data)
                    {
                        // A new group starts when the key differs from the previous row's. It gets
                        // a bold header across five columns plus a subtotal cell, six cells in
                        // all. The subtotal sums every row in _data with that key, not only the
                        // consecutive run: rows of 3600 and 1800 seconds for one user give a
                        // subtotal built from 5400 seconds.
                        if (this._type == System2GroupTypeEnum.User && (userName != data.UserProviderKey || firstGroup))
                        {
                            firstGroup = false;
                            userName = data.UserProviderKey;
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(data.UserFullName, fontb)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(us => us.UserProviderKey == userName).Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                        }
                        else if (this._type == System2GroupTypeEnum.TicketType && (type != data.TicketType || firstGroup))
                        {
                            firstGroup = false;
                            type = data.TicketType;
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(Languages.GetText(data.TicketType), fontb)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(us => us.TicketType == type).Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                        }
                        else if (this._type == System2GroupTypeEnum.Service && (id != data.ServiceId || firstGroup))
                        {
                            firstGroup = false;
                            id = data.ServiceId;
                            // Folder name is appended in brackets only when the row has a
                            // ServiceId; same label as the ticket lines.
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(data.ServiceName + (data.ServiceId.HasValue ? " (" + data.FolderName + ")" : ""), fontb)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(us => us.ServiceId == id).Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                        }
                        else if (this._type == System2GroupTypeEnum.Customer && (id != data.CustomerId || firstGroup))
                        {
                            firstGroup = false;
                            id = data.CustomerId;
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(data.CustomerName, fontb)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(us => us.CustomerId == id).Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                        }
                        else if (this._type == System2GroupTypeEnum.Timespan)
                        {
                            // Groups by the local calendar date, so two UTC entries on either side
                            // of local midnight land in different groups.
                            DateTime date = TimeZoneInfo.ConvertTimeFromUtc(data.TrackTimeDate, user.TimeZone).Date;
                            if (date != tm || firstGroup)
                            {
                                tm = date;
                                firstGroup = false;
                                tableWorksheet.AddCell(new PdfPCell(new Phrase(date.ToString("d"), fontb)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                                // Subtotal converts every row's date the same way, so it matches
                                // the grouping above.
                                tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(us => TimeZoneInfo.ConvertTimeFromUtc(us.TrackTimeDate, user.TimeZone).Date == date).Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                            }
                        }

                        // Ticket line, written when TicketId changes from the previous row: bold
                        // subject, the four remaining dimension cells and the ticket total. The
                        // total is summed over all rows with that TicketId.
                        if (ticketId != data.TicketId)
                        {
                            ticketId = data.TicketId;
                            tableWorksheet.AddCell(new Phrase(data.Subject, fontb));
                            if (this._type != System2GroupTypeEnum.TicketType) tableWorksheet.AddCell(new Phrase(Languages.GetText(data.TicketType), font));
                            if (this._type != System2GroupTypeEnum.Service) tableWorksheet.AddCell(new Phrase(data.ServiceName + (data.ServiceId.HasValue ? " (" + data.FolderName + ")" : ""), font));
                            if (this._type != System2GroupTypeEnum.Timespan) 
                            {
                                // Shows the local date of the ticket's first row in the current
                                // run only.
                                DateTime date = TimeZoneInfo.ConvertTimeFromUtc(data.TrackTimeDate, user.TimeZone).Date;
                                tableWorksheet.AddCell(new Phrase(date.ToString("d"), font));
                            }
                            if (this._type != System2GroupTypeEnum.Customer) tableWorksheet.AddCell(new Phrase(data.CustomerName, font));
                            if (this._type != System2GroupTypeEnum.User) tableWorksheet.AddCell(new Phrase(data.UserFullName, font));
                            tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Where(wh => wh.TicketId == ticketId).Sum(sm => sm.DurationInSeconds))), fontb)));
                        }
                        // Each time entry follows as an indented description spanning five columns
                        // and its own duration, keeping six cells per row.
                        tableWorksheet.AddCell(new PdfPCell(new Phrase(data.TrackTimeDescription, font)) { Colspan = 5, PaddingLeft = 10 });
                        tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(data.DurationInSeconds), false), font)));
                    }
                    // Grand total across all rows, whatever the grouping.
                    tableWorksheet.AddCell(new PdfPCell(new Phrase(LocalizationRes.Total, font)) { Colspan = 5, BackgroundColor = BaseColor.LightGray });
                    tableWorksheet.AddCell(new PdfPCell(new Phrase(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(_data.Sum(sm => sm.DurationInSeconds))), fontb)) { BackgroundColor = BaseColor.LightGray });
                }
                document.Add(tableWorksheet);
                // step 5: we close the document
                document.Close();

                // ToArray is read after Close so the PDF trailer has been written.
                byte[] stuff = memoryStream.ToArray();
                response.OutputStream.Write(stuff, 0, stuff.Length);
            } 
        }
    }

    /// <summary>
    /// CSV result: one header line and one line per time entry, with no grouping or totals, fields
    /// separated by semicolons.
    /// </summary>
    public class CsvSystem2ReportExportActionResult : FileResult
    {
        private List<WorkSheetForTicketResult> _data;
        private System2GroupTypeEnum _type;
        /// <summary>
        /// Unlike the PDF result, this takes no filter or timespan values; only the rows are
        /// exported.
        /// </summary>
        public CsvSystem2ReportExportActionResult(List<WorkSheetForTicketResult> data, System2GroupTypeEnum type, string fileDownloadName) : base("text/csv")
        {
            _type = type;
            _data = data;
            FileDownloadName = fileDownloadName;
        }
        /// <summary>
        /// Writes through a StreamWriter into memory and copies the bytes to the response; null or
        /// empty data gives no header line either.
        /// </summary>
        protected override void WriteFile(HttpResponseBase response)
        {
            MembershipUserR user = MembershipR.GetUser();

            Stream outputStream = response.OutputStream;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Encoding.UTF8 writes a byte-order mark before the first text. Disposing the
                // writer flushes it and closes the MemoryStream, so ToArray is called after this
                // block; ToArray still works on a closed MemoryStream.
                using (var w = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                {
                    //write headers
                    if (_data != null && _data.Count > 0)
                    {
                        WriteValue(w, LocalizationRes.Subject);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.TimeTrackDescription);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.Type);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.Service);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.Date);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.Customer);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.User);
                        w.Write(";");
                        WriteValue(w, LocalizationRes.Hours);
                        w.WriteLine();
                        // Every field is a string, so all eight are quoted by WriteValue;
                        // semicolons inside values stay inside quotes.
                        foreach (WorkSheetForTicketResult data in _data)
                        {
                            WriteValue(w, data.Subject);
                            w.Write(";");
                            WriteValue(w, data.TrackTimeDescription);
                            w.Write(";");
                            WriteValue(w, Languages.GetText(data.TicketType));
                            w.Write(";");
                            // Same service label as the PDF: the folder name in brackets only when
                            // ServiceId has a value.
                            WriteValue(w, data.ServiceName + (data.ServiceId.HasValue ? " (" + data.FolderName + ")" : ""));
                            w.Write(";");
                            // Local calendar date in the user's time zone, formatted with the
                            // current culture's short date pattern.
                            DateTime date = TimeZoneInfo.ConvertTimeFromUtc(data.TrackTimeDate, user.TimeZone).Date;
                            WriteValue(w, date.ToString("d"));
                            w.Write(";");
                            WriteValue(w, data.CustomerName);
                            w.Write(";");
                            WriteValue(w, data.UserFullName);
                            w.Write(";");
                            // Per-entry duration formatted the same way as the PDF's entry lines.
                            WriteValue(w, StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(data.DurationInSeconds), false));
                            w.WriteLine();
                        }
                    }
                }

                byte[] stuff = memoryStream.ToArray();
                response.OutputStream.Write(stuff, 0, stuff.Length);
            }
        }
        /// <summary>
        /// Writes one field. Built-in numeric types are written bare and anything else is wrapped
        /// in double quotes, with inner quotes doubled: the text say "hi" becomes "say ""hi""".
        /// </summary>
        private void WriteValue(StreamWriter writer, Object value)
        {
            // A null value is not numeric, so it gets quotes and comes out as an empty quoted
            // field "".
            var haveToAddQuotes = (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is Decimal) == false;

            if (haveToAddQuotes) writer.Write("\"");
            if (value != null) writer.Write(value.ToString().Replace("\"", "\"\""));
            if (haveToAddQuotes) writer.Write("\"");
        }
    }
}
