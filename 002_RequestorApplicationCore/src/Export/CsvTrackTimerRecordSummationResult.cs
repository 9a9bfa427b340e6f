/*
 * Builds a CSV download that totals time-tracking records per activity and currency. An MVC file
 * result calls WriteFile, which renders the whole CSV into a memory buffer and then copies it to
 * the response. WriteFilter writes the localized header row and then the data rows, and every cell
 * passes through WriteValue for quoting. The records are loaded through the track-time record
 * service, using the stored filter.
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
using System.Web;
using System.Web.Mvc;

namespace Requestor.Application.Core.Export {
  public class CsvTrackTimerRecordSummationResult : FileResult {
    private ExportTrackTimeRecordsFilter _filter;
    private MembershipUserR _loggedUser;
    /// <summary>
    /// These services are resolved from IoCWorker by field initializers, which run before the
    /// constructor body.
    /// </summary>
    readonly IActivityService _activityService = IoCWorker.Resolve<IActivityService>();
    readonly ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();
    readonly ITrackTimeRecordService _trackTimeRecordService = IoCWorker.Resolve<ITrackTimeRecordService>();
    readonly ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
    private readonly char _separator;

    /// <summary>
    /// The separator defaults to ';' and is written after every cell, in both the header row and
    /// the data rows.
    /// </summary>
    public CsvTrackTimerRecordSummationResult(MembershipUserR loggedUser, ExportTrackTimeRecordsFilter filter, string fileDownloadName, char separator = ';') : base("text/csv") {
      _filter = filter;
      _loggedUser = loggedUser;
      this.FileDownloadName = fileDownloadName;
      _separator = separator;
    }

    protected override void WriteFile(HttpResponseBase response) {
      var output = response.OutputStream;

      // The CSV is built completely in memory before any bytes reach the response.
      using (var memStream = new MemoryStream()) {
        WriteFilter(memStream);

        var bytes = memStream.ToArray();
        response.OutputStream.Write(bytes, 0, bytes.Length);
      }
      
    }

    private void WriteFilter(Stream stream) {
      var streamWriter = new StreamWriter(stream, Encoding.UTF8);

      WriteHeaderLine(streamWriter);

      streamWriter.WriteLine();

      WriteDataLines(streamWriter);

      // The flush is needed because the StreamWriter buffers text, so without it ToArray in
      // WriteFile would miss the last characters. Encoding.UTF8 also writes a byte-order mark at
      // the start.
      streamWriter.Flush();
    }

    private void WriteDataLines(StreamWriter streamWriter) {
      // When SelectedIds is empty, the third argument is true, so the other filter values pick the
      // records instead of the IDs.
      var records = _trackTimeRecordService.GetTrackTimeRecordsByIdsOrByFilter(MembershipR.GetUser().UserProviderKey,
        _filter.SelectedIds, !_filter.SelectedIds.Any(), _filter.InvoiceTimespan, _filter.Timespan, _filter.TicketId, _filter.GroupId, _filter.UserProviderKeys,
        _filter.ActivityId, _filter.CustomerId, _filter.Invoices, _filter.Approved, _filter.MyTrackTimeRecords);
      // Records are grouped by activity and currency together, so one activity billed in EUR and
      // USD gives two rows. Each row takes its name and unit from the first record in its group.
      var items = records
        .GroupBy(gr => new { gr.ActivityId, gr.Currency })
        .Select(s => new {
                        Currency = s.FirstOrDefault().Currency,
                        Name = s.FirstOrDefault().Activity.Name,
                        Type = s.FirstOrDefault().Activity.Type,
                        UnitLabel = s.FirstOrDefault().Activity.UnitLabel,
                        Unit = s.FirstOrDefault().Activity.Unit,
                        DurationInSeconds = s.Sum(sm=> sm.DurationInSeconds),
                        Count = s.Sum(sm => sm.Count),
                        TotalPrice = s.Sum(sm => sm.TotalPrice)
                      }).ToList();

      foreach (var item in items) {
        WriteValue(streamWriter, item.Name);
        streamWriter.Write(_separator);

        // The "c" format turns 90061 seconds into "1.01:01:01" and 10800 seconds into "03:00:00".
        WriteValue(streamWriter, item.DurationInSeconds.HasValue ? TimeSpan.FromSeconds(item.DurationInSeconds.Value).ToString("c") : "");
        streamWriter.Write(_separator);

        WriteValue(streamWriter, item.Count);
        streamWriter.Write(_separator);

        // General activities show their own unit label; other types show the localized name of the
        // Unit enum.
        WriteValue(streamWriter, item.Type == ActivityTypeEnum.General ? item.UnitLabel : Languages.GetText((Enum)item.Unit));
        streamWriter.Write(_separator);

        WriteValue(streamWriter, item.Currency.ToString());
        streamWriter.Write(_separator);

        WriteValue(streamWriter, item.TotalPrice);
        streamWriter.Write(_separator);

        // Every row, like the header, ends with a trailing separator before the line break.
        streamWriter.WriteLine();
      }
    }

    
    /// <summary>
    /// Numeric values are written bare, using ToString with the current culture. Every other value
    /// is wrapped in quotes with inner quotes doubled, so He said "hi" becomes "He said ""hi""",
    /// and null becomes "".
    /// </summary>
    private void WriteValue(StreamWriter writer, Object value) {
      var isNonStringType = value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong
        || value is float || value is double || value is decimal;

      if (!isNonStringType) {
        writer.Write("\"");
      }

      if (value != null) {
        writer.Write(value.ToString().Replace("\"", "\"\""));
      }

      if (!isNonStringType) {
        writer.Write("\"");
      }
    }

    /// <summary>
    /// The six headers match, in order, the six cells that WriteDataLines writes for each row.
    /// </summary>
    private void WriteHeaderLine(StreamWriter streamWriter) {
      var headers = new List<string>();
      headers.Add(LocalizationRes.ActivityName);
      headers.Add(LocalizationRes.TotalDuration);
      headers.Add(LocalizationRes.TotalCount);
      headers.Add(LocalizationRes.Unit);
      headers.Add(LocalizationRes.Currency);
      headers.Add(LocalizationRes.TotalPrice);

      foreach (var header in headers) {
        this.WriteValue(streamWriter, header);
        streamWriter.Write(_separator);
      }
    }
  }
}
