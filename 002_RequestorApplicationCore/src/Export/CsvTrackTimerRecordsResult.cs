/*
 * Builds a CSV export of track time records and sends it as a file download from an MVC action.
 * WriteFile renders the whole file into a memory stream through WriteFilter and then copies the
 * bytes to the response. WriteFilter writes a localized header row, ends it, and then writes one
 * row per record that the service returns for the stored filter. Every cell passes through
 * WriteValue for quoting, and every cell, the last one included, is followed by the separator.
 * Record dates are converted from UTC into the logged user's time zone before formatting.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace Requestor.Application.Core.Export
{
    public class CsvTrackTimerRecordsResult : FileResult
    {
        private readonly IActivityService _activityService = IoCWorker.Resolve<IActivityService>();
        private readonly ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();
        /// <summary>
        /// Resolved from the container when the result is constructed; WriteDataLines uses it to
        /// fetch the records.
        /// </summary>
        private readonly ITrackTimeRecordService _trackTimeRecordService = IoCWorker.Resolve<ITrackTimeRecordService>();
        private readonly ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
        private ExportTrackTimeRecordsFilter _filter;
        private MembershipUserR _loggedUser;
        /// <summary>
        /// Set once in the constructor, with a default of ';', and written after every header and
        /// data cell, so each row ends with a trailing separator.
        /// </summary>
        private readonly char _separator;

        /// <summary>
        /// The base constructor sets the response content type to text/csv, and FileDownloadName
        /// becomes the name offered for the download.
        /// </summary>
        public CsvTrackTimerRecordsResult(MembershipUserR loggedUser, ExportTrackTimeRecordsFilter filter, string fileDownloadName, char separator = ';') : base("text/csv")
        {
            _filter = filter;
            _loggedUser = loggedUser;
            this.FileDownloadName = fileDownloadName;
            _separator = separator;
        }

        protected override void WriteFile(System.Web.HttpResponseBase response)
        {
            // The file is rendered completely into memory before any byte reaches the response.
            var output = response.OutputStream;

            using (var memoryStream = new MemoryStream())
            {
                //Notice we are writing the file to the memory stream, not the response.
                WriteFilter(memoryStream);

                //Now let's convert the stream to a byte array.
                var byteArray = memoryStream.ToArray();

                //Now we can write it to the output stream.
                response.OutputStream.Write(byteArray, 0, byteArray.Length);
            }
        }

        private void WriteFilter(Stream stream)
        {
            // Encoding.UTF8 makes the writer emit a byte order mark at the start of the empty
            // memory stream, before the header text.
            var streamWriter = new StreamWriter(stream, Encoding.UTF8);
            WriteHeaderLine(streamWriter);
            // WriteHeaderLine writes no line break of its own, so this call ends the header row.
            streamWriter.WriteLine();
            WriteDataLines(streamWriter);
            // Without this flush, text still buffered in the writer would be missing from the
            // ToArray copy in WriteFile.
            streamWriter.Flush();
        }

        private void WriteDataLines(StreamWriter streamWriter)
        {
            // The provider key passed to the service comes from MembershipR.GetUser(), while the
            // time zone used for the dates comes from the _loggedUser given to the constructor.
            var loggedUser = MembershipR.GetUser().UserProviderKey;

            // The flag after the id list is true exactly when SelectedIds is empty, and every
            // other filter field is passed through unchanged.
            var timeRecords = _trackTimeRecordService.GetTrackTimeRecordsByIdsOrByFilter(loggedUser, _filter.SelectedIds, _filter.SelectedIds.Any() == false, _filter.InvoiceTimespan, _filter.Timespan, _filter.TicketId, _filter.GroupId, _filter.UserProviderKeys, _filter.ActivityId, _filter.CustomerId, _filter.Invoices, _filter.Approved, _filter.MyTrackTimeRecords);

            // The projection is materialized with ToList, so all records are loaded before the
            // first row is written.
            var list = timeRecords.Select(s =>
                new
                {
                    s.CreatedUTC,
                    s.Activity,
                    s.TrackTimeGroup,
                    s.Customer,
                    s.FromUtc,
                    s.UntilUtc,
                    s.DurationInSeconds,
                    s.Description,
                    s.Count,
                    s.Price,
                    s.TotalPrice,
                    s.Currency,
                    s.GeneralUnitLabel,
                    s.TimeUnit,
                    s.DateOfImplementationUtc,
                    s.Approved,
                    s.InvoicedDate,
                    s.InvoiceNumber,
                    s.InvoiceState,
                    s.Ticket,
                    s.AssignedToUserFullName
                }).ToList();

            foreach (var s in list)
            {
                // Format "g" gives the short date plus short time of the current culture, after
                // conversion into the user's time zone.
                WriteValue(streamWriter, TimeZoneInfo.ConvertTimeFromUtc(s.CreatedUTC, _loggedUser.TimeZone).ToString("g"));
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Activity.Name);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.TrackTimeGroup?.Name);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.FromUtc.HasValue == true ? TimeZoneInfo.ConvertTimeFromUtc(s.FromUtc.Value, _loggedUser.TimeZone).ToString("g") : "");
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.UntilUtc.HasValue == true ? TimeZoneInfo.ConvertTimeFromUtc(s.UntilUtc.Value, _loggedUser.TimeZone).ToString("g") : "");
                streamWriter.Write(_separator);
                // With this format, 93784 seconds is one day, 2 hours, 3 minutes and 4 seconds,
                // which is written as "01.02:03:04".
                WriteValue(streamWriter, s.DurationInSeconds.HasValue == true ? System.TimeSpan.FromSeconds((double)s.DurationInSeconds.Value).ToString(@"dd\.hh\:mm\:ss") : "");
                streamWriter.Write(_separator);
                // The date of implementation is only filled for general activities. Other
                // activities get an empty cell.
                WriteValue(streamWriter, s.Activity.Type == ActivityTypeEnum.General && s.DateOfImplementationUtc.HasValue == true ? TimeZoneInfo.ConvertTimeFromUtc(s.DateOfImplementationUtc.Value, _loggedUser.TimeZone).ToString("g") : "");
                streamWriter.Write(_separator);
                // The cell order here must match the 20 headers in WriteHeaderLine; moving a
                // column in one place without the other shifts every later column.
                WriteValue(streamWriter, s.Count);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Description);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Ticket?.TicketREF);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Customer?.Name);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Price);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.TotalPrice);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Currency.ToString());
                streamWriter.Write(_separator);
                // General activities show their own unit label, other activities show the
                // localized TimeUnit, and other activities without a TimeUnit get an empty cell.
                WriteValue(streamWriter, s.Activity.Type == ActivityTypeEnum.General ? s.GeneralUnitLabel : s.TimeUnit.HasValue ? Languages.GetText(s.TimeUnit.Value) : "");
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.AssignedToUserFullName);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.Approved);
                streamWriter.Write(_separator);
                WriteValue(streamWriter, Languages.GetText(s.InvoiceState));
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.InvoicedDate.HasValue == true ? TimeZoneInfo.ConvertTimeFromUtc(s.InvoicedDate.Value, _loggedUser.TimeZone).ToString("g") : "");
                streamWriter.Write(_separator);
                WriteValue(streamWriter, s.InvoiceNumber);
                streamWriter.Write(_separator);
                // The row ends after the trailing separator, so every data row has the same shape
                // as the header row.
                streamWriter.WriteLine();
            }
        }

        private void WriteValue(StreamWriter writer, Object value)
        {
            // The check uses the runtime type of the boxed value, and a boxed nullable that holds
            // a value counts as its underlying type. Null is not numeric, so null becomes an empty
            // quoted cell "".
            var isNumeric = value is sbyte
                            || value is byte
                            || value is short
                            || value is ushort
                            || value is int
                            || value is uint
                            || value is long
                            || value is ulong
                            || value is float
                            || value is double
                            || value is decimal;

            // Non-numeric values are wrapped in quotes so that separators or line breaks inside
            // the text stay within one cell.
            if (!isNumeric)
                writer.Write("\"");

            if (value != null)
                writer.Write(value.ToString().Replace("\"", "\"\""));

            if (!isNumeric)
                writer.Write("\"");
        }

        /// <summary>
        /// The header cells are quoted like any other text through WriteValue, and WriteFilter ends
        /// the header row after this method returns.
        /// </summary>
        private void WriteHeaderLine(StreamWriter streamWriter)
        {
            var headerLine = new List<string>()
            {
                LocalizationRes.Date,
                LocalizationRes.Activity,
                LocalizationRes.Project,
                LocalizationRes.From,
                LocalizationRes.Until,
                LocalizationRes.Duration,
                LocalizationRes.DateOfImplementation,
                LocalizationRes.Count,
                LocalizationRes.Description,
                LocalizationRes.TicketId,
                LocalizationRes.CompanyName,
                LocalizationRes.Price,
                LocalizationRes.TotalPrice,
                LocalizationRes.Currency,
                LocalizationRes.Unit,
                LocalizationRes.Operator,
                LocalizationRes.Approved,
                LocalizationRes.Invoicing,
                LocalizationRes.BillingDate,
                LocalizationRes.Document
            };

            foreach (var val in headerLine)
            {
                WriteValue(streamWriter, val);
                streamWriter.Write(_separator);
            }
        }
    }
}
