/*
 * Builds a downloadable report of counts per service and ticket state, as either a landscape A4
 * PDF or a semicolon-separated CSV. Both result classes take the same inputs: operator names, a
 * ticket type name, a timespan label and a list of System1DataModel rows. In WriteFile each one
 * pivots the rows into a grid with one row per distinct ServiceId and one column per distinct
 * TicketState in ascending order, then adds a per-service total column and a closing totals row.
 * Each writes the whole file into a MemoryStream first and then copies the bytes to the response
 * output stream.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// PDF variant; the constructor only stores the report inputs, and the document is built when
    /// ASP.NET MVC calls WriteFile.
    /// </summary>
    public class PdfSystem1ReportExportActionResult : FileResult
    {
        private List<string> _userNames;
        private string _ticketTypeName;
        private string _timespan;
        private List<System1DataModel> _data;

        public PdfSystem1ReportExportActionResult(List<string> UserNames, string TicketTypeName, string Timespan, List<System1DataModel> Data, string fileDownloadName)
          : base("application/pdf")
        {
            _userNames = UserNames;
            _ticketTypeName = TicketTypeName;
            _timespan = Timespan;
            _data = Data;

            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // Margins are left 60, right 50, top 50, bottom 80; the page is rotated to landscape
            // before Open so that the first page already uses it.
            Document document = new Document(PageSize.A4, 60, 50, 50, 80);
            document.SetPageSize(PageSize.A4.Rotate());

            Stream outputStream = response.OutputStream;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                PdfWriter instance = PdfWriter.GetInstance(document, memoryStream);
                // Stops document.Close() from also closing memoryStream, whose bytes are copied to
                // the response afterwards.
                instance.CloseStream = false;
                document.Open();

                // Loads the font file from the application's Fonts folder with Identity-H
                // encoding, so localized text is written as Unicode glyphs rather than through a
                // single-byte code page.
                BaseFont baseFont = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), "Identity-H", false);

                Font normal = new Font(baseFont, 10, Font.NORMAL);
                // Despite its name, this is a 14-point regular-weight font, used only for the
                // title.
                Font bold = new Font(baseFont, 14, Font.NORMAL);
                LineSeparator line = new LineSeparator(1.5f, 100, BaseColor.Black, Element.ALIGN_CENTER, -1);

                document.Add(new Phrase(LocalizationRes.SummaryOfTheRequirements, bold));
                document.Add(new Paragraph(new Chunk(line)));

                var datatable = new PdfPTable(2);
                datatable.SpacingBefore = 5;
                datatable.SpacingAfter = 10;
                datatable.WidthPercentage = 100;
                datatable.DefaultCell.Border = 0;
                datatable.AddCell(new Phrase(LocalizationRes.TicketType, normal));
                datatable.AddCell(new Phrase(_ticketTypeName, normal));

                // The operator row is left out when no names are given; the label is plural for
                // two or more names, so ["a","b"] becomes "Operators | a, b".
                if (_userNames.Count > 0)
                {
                    if(_userNames.Count > 1)
                    {
                        datatable.AddCell(new Phrase(LocalizationRes.Operators, normal));
                    } else
                    {
                        datatable.AddCell(new Phrase(LocalizationRes.Operator, normal));
                    }
                    datatable.AddCell(new Phrase(string.Join(", ", _userNames), normal));
                }

                datatable.AddCell(new Phrase(LocalizationRes.Timespan, normal));
                datatable.AddCell(new Phrase(_timespan, normal));

                document.Add(datatable);

                // States are sorted by enum value and de-duplicated, so they fix the column order;
                // the table also gets a service-name column and a total column, so 3 states give 5
                // columns.
                List<TicketStateEnum> states = _data.Select(sl => sl.TicketState).OrderBy(or => or).Distinct().ToList();
                // Services keep the order of their first appearance in _data, and a null ServiceId
                // forms a group of its own.
                List<int?> services = _data.Select(sl => sl.ServiceId).Distinct().ToList();

                var table = new PdfPTable(states.Count + 2);
                table.HorizontalAlignment = 10;
                table.SpacingBefore = 5;
                // The first row (service, states, total) is repeated at the top of each page when
                // the table spans several pages.
                table.HeaderRows = 1;
                table.SpacingAfter = 10;
                table.WidthPercentage = 100;

                // With no rows, an empty table is still added after the header block.
                if(_data != null && _data.Count > 0)
                {
                    table.AddCell(new Phrase(LocalizationRes.Service, normal));
                    foreach (TicketStateEnum state in states)
                    {
                        table.AddCell(new Phrase(state.GetText(), normal));
                    }
                    table.AddCell(new Phrase(LocalizationRes.Total, normal));

                    foreach (int? id in services)
                    {
                        // The first row of the service supplies its display name; the folder is
                        // appended only when ServiceId has a value, e.g. "Mail (Support)".
                        System1DataModel dt0 = _data.FirstOrDefault(fr => fr.ServiceId == id);
                        table.AddCell(new Phrase(dt0.ServiceName + (dt0.ServiceId.HasValue ? " ("+dt0.FolderName+")" : ""), normal));

                        foreach (TicketStateEnum state in states)
                        {
                            // A missing service/state combination shows 0; if several rows share
                            // both, only the first appears in this cell, while the totals below
                            // sum all of them.
                            System1DataModel dt = _data.FirstOrDefault(fr => fr.ServiceId == id && fr.TicketState == state);
                            table.AddCell(new Phrase((dt != null ? dt.Count : 0).ToString(), normal));
                        }
                        table.AddCell(new Phrase(_data.Where(wh => wh.ServiceId == id).Sum(sm => sm.Count).ToString(), normal));
                    }

                    // Closing row: column sums per state, then the grand total of every Count.
                    table.AddCell(new Phrase(LocalizationRes.Total, normal));

                    foreach (TicketStateEnum state in states)
                    {
                        table.AddCell(new Phrase((_data.Where(wh => wh.TicketState == state).Sum(sm => sm.Count)).ToString(), normal));
                    }
                    table.AddCell(new Phrase(_data.Sum(sm => sm.Count).ToString(), normal));
                }

                document.Add(table);

                // Close writes the remaining PDF content into memoryStream, so it has to come
                // before ToArray.
                document.Close();

                var bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    /// <summary>
    /// CSV variant of the same grid, with semicolons as separators; the ticket type, operators and
    /// timespan are not written.
    /// </summary>
    public class CsvSystem1ReportExportActionResult : FileResult
    {
        private List<string> _userNames;
        private string _ticketTypeName;
        private string _timespan;
        private List<System1DataModel> _data;

        public CsvSystem1ReportExportActionResult(List<string> UserNames, string TicketTypeName, string Timespan, List<System1DataModel> Data, string fileDownloadName)
          : base("text/csv")
        {
            _userNames = UserNames;
            _ticketTypeName = TicketTypeName;
            _timespan = Timespan;
            _data = Data;

            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            Stream outputStream = response.OutputStream;
            using (var memoryStream = new MemoryStream())
            {
                // Encoding.UTF8 makes the StreamWriter emit a byte order mark before the first
                // cell.
                using (var writer = new StreamWriter(memoryStream, Encoding.UTF8))
                {
                    List<TicketStateEnum> states = _data.Select(sl => sl.TicketState).OrderBy(or => or).Distinct().ToList();
                    List<int?> services = _data.Select(sl => sl.ServiceId).Distinct().ToList();

                    if (_data != null && _data.Count > 0)
                    {
                        WriteValue(writer, LocalizationRes.Service);
                        foreach (TicketStateEnum state in states)
                        {
                            writer.Write(";");
                            WriteValue(writer, state.GetText());
                        }
                        writer.Write(";");
                        WriteValue(writer, LocalizationRes.Total);
                        // Ends the header row: service label, one heading per state, then the
                        // total label.
                        writer.WriteLine();
                        foreach (int? id in services)
                        {
                            System1DataModel dt0 = _data.FirstOrDefault(fr => fr.ServiceId == id);
                            WriteValue(writer, dt0.ServiceName + (dt0.ServiceId.HasValue ? " (" + dt0.FolderName + ")" : ""));

                            foreach (TicketStateEnum state in states)
                            {
                                writer.Write(";");
                                System1DataModel dt = _data.FirstOrDefault(fr => fr.ServiceId == id && fr.TicketState == state);
                                WriteValue(writer, (dt != null ? dt.Count : 0).ToString());
                            }
                            writer.Write(";");
                            WriteValue(writer, _data.Where(wh => wh.ServiceId == id).Sum(sm => sm.Count).ToString());
                            writer.WriteLine();
                        }

                        // Totals row, built in the same column order as the header.
                        WriteValue(writer, LocalizationRes.Total);

                        foreach (TicketStateEnum state in states)
                        {
                            writer.Write(";");
                            WriteValue(writer, (_data.Where(wh => wh.TicketState == state).Sum(sm => sm.Count)).ToString());
                        }
                        writer.Write(";");
                        // The file ends after this cell, without a trailing line break.
                        WriteValue(writer, (_data.Sum(sm => sm.Count)).ToString());
                    }

                }

                // Runs after the writer's using block, so its buffered text has been flushed;
                // MemoryStream.ToArray still returns the data after the writer has closed the
                // stream.
                var bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Wraps a value in double quotes unless it is a boxed numeric type, and doubles any
        /// embedded quotes, so He said "hi" becomes "He said ""hi""". Counts reach this method
        /// already converted by ToString, so they are quoted as well; a null value becomes "".
        /// </summary>
        private void WriteValue(StreamWriter writer, Object value)
        {
            bool mustQuote = (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal);
            if (!mustQuote)
            {
                writer.Write("\"");
            }
            if(value != null)
            {
                writer.Write(value.ToString().Replace("\"", "\"\""));
            }
            if (!mustQuote)
            {
                writer.Write("\"");
            }
        }
    }

    /// <summary>
    /// One aggregated input row, a Count for one service and ticket state pair; rows with a null
    /// ServiceId are grouped together and shown without a folder name.
    /// </summary>
    public class System1DataModel
    {
        public int? ServiceId { get; set; }
        public TicketStateEnum TicketState { get; set; }
        public string ServiceName { get; set; }
        public int Count { get; set; }
        public string FolderName { get; set; }
    }
}
