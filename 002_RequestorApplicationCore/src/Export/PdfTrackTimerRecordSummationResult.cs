/*
 * Builds a PDF summary of time-tracking records as an MVC file result and writes it to the HTTP
 * response. WriteFile first queries the record service only to check whether any record matches.
 * It then opens an A4 iTextSharp document on an in-memory buffer and calls WriteFilter, which
 * prints a heading and a table of the filter criteria that are set. After that it calls WriteList
 * for the per-activity price table, or adds a no-entries message if nothing matched. The finished
 * PDF bytes are copied to the response only after the document is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;

using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Export
{
  public class PdfTrackTimerRecordSummationResult : FileResult
  {
    /// <summary>
    /// The base constructor fixes the content type to application/pdf, and setting FileDownloadName
    /// makes MVC send the file as a named download.
    /// </summary>
    public PdfTrackTimerRecordSummationResult(MembershipUserR loggedUser, ExportTrackTimeRecordsFilter filter, string fileDownloadName)
      : base("application/pdf")
    {
      _filter = filter;
      _loggedUser = loggedUser;
      FileDownloadName = fileDownloadName;
    }

    private ExportTrackTimeRecordsFilter _filter;
    private MembershipUserR _loggedUser;

    /// <summary>
    /// The four services are resolved from the container each time an instance is constructed, not
    /// when the file is written.
    /// </summary>
    private readonly IActivityService _activityService = IoCWorker.Resolve<IActivityService>();
    private readonly ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();
    private readonly ITrackTimeRecordService _trackTimeRecordService = IoCWorker.Resolve<ITrackTimeRecordService>();
    private readonly ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

    protected override void WriteFile(HttpResponseBase response)
    {
      // This query only decides between the table and the no-entries message; WriteList runs it
      // again with identical arguments. The third argument is true only when no record ids were
      // selected.
      var hasItems = _trackTimeRecordService
        .GetTrackTimeRecordsByIdsOrByFilter(MembershipR.GetUser().UserProviderKey, _filter.SelectedIds, !_filter.SelectedIds.Any(), _filter.InvoiceTimespan, _filter.Timespan, _filter.TicketId, _filter.GroupId, _filter.UserProviderKeys, _filter.ActivityId, _filter.CustomerId, _filter.Invoices, _filter.Approved, _filter.MyTrackTimeRecords)
        .Any();

      //create PDF Doc and attach events and set properties
      var document = new Document(PageSize.A4, 60f, 50f, 50f, 80f);

      var buffer = response.OutputStream;

      using (var output = new MemoryStream())
      {
        var writer = PdfWriter.GetInstance(document, output);
        // This stops document.Close from also closing the MemoryStream; the using block disposes
        // it instead.
        writer.CloseStream = false;
        document.Open();
        // Header and footer drawing is handed to PdfRequestorHeaderFooter through the writer's
        // page events.
        writer.PageEvent = new PdfRequestorHeaderFooter();

        WriteFilter(document);

        if (hasItems)
        {
          WriteList(document);
        }
        else
        {
          document.Add(new Paragraph(LocalizationRes.ThereIsNoTimeEntry));
        }

        // Closing flushes the remaining PDF content into output, so the bytes must be read only
        // after this call or the file would be incomplete.
        document.Close();

        var bytes = output.ToArray();
        response.OutputStream.Write(bytes, 0, bytes.Length);
      }
    }

    private void WriteFilter(Document doc)
    {
      // Identity-H encoding lets the Unicode font render localized labels and user data; the font
      // file is read from the site's Fonts folder and is not embedded.
      var bf = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);

      var rcFont = new Font(bf, 10, Font.NORMAL);

      var boldFont = new Font(bf, 10, Font.BOLD);
      var pageTitle = new Font(bf, 14, Font.NORMAL);

      var lineFilter = new LineSeparator();
      lineFilter.LineWidth = 1.5f;
      lineFilter.Percentage = 100.0f;
      lineFilter.LineColor = BaseColor.Black;
      lineFilter.Alignment = 1;
      lineFilter.Offset = -1.0f;

      doc.Add(new Phrase(LocalizationRes.Activity, pageTitle));
      // A full-width separator goes under the title only when some filter is set; otherwise a
      // paragraph with 20 points of space before it is added.
      if (_filter.AnyFilterWasSet())
      {
        doc.Add(new Paragraph(new Chunk(lineFilter)));
      }
      else
      {
        doc.Add(new Paragraph() { SpacingBefore = 20f });
      }

      // Label and value columns. Each criterion below adds exactly two cells, so every row is
      // complete. When no criterion is set, the table has no rows.
      var tbl = new PdfPTable(2)
      {
        SpacingBefore = 5f,
        SpacingAfter = 10,
        WidthPercentage = 100
      };

      tbl.DefaultCell.Border = 0;

      if (!string.IsNullOrEmpty(_filter.Timespan))
      {
        tbl.AddCell(new Phrase(LocalizationRes.TimePeriod, rcFont));
        tbl.AddCell(new Phrase(_filter.Timespan, rcFont));
      }

      if (!string.IsNullOrEmpty(_filter.UserProviderKeys))
      {
        tbl.AddCell(new Phrase(LocalizationRes.Operator, rcFont));
        // The keys string is passed as a single user key; if no user is found, the
        // null-conditional operator yields a null name.
        tbl.AddCell(new Phrase(MembershipR.GetUserByUserProviderKey(_filter.UserProviderKeys)?.FullName, rcFont));
      }

      if (_filter.CustomerId != null)
      {
        tbl.AddCell(new Phrase(LocalizationRes.Company, rcFont));
        tbl.AddCell(new Phrase(_customerService.Get((int)_filter.CustomerId)?.Name, rcFont));
      }

      if (_filter.ActivityId != null)
      {
        tbl.AddCell(new Phrase(LocalizationRes.Activity, rcFont));
        tbl.AddCell(new Phrase(_activityService.Get((int)_filter.ActivityId)?.Name, rcFont));
      }

      if (_filter.TicketId != null)
      {
        tbl.AddCell(new Phrase(LocalizationRes.Ticket, rcFont));
        tbl.AddCell(new Phrase(_ticketService.GetTicket((int)_filter.TicketId)?.Subject, rcFont));
      }

      if (_filter.Invoices != null && _filter.Invoices.Any())
      {
        tbl.AddCell(new Phrase(LocalizationRes.Invoicing, rcFont));
        // The invoice states are joined as text, for example two states become "A, B".
        tbl.AddCell(new Phrase(string.Join(", ", _filter.Invoices.Select(s => s.GetText())), rcFont));
      }

      if (!string.IsNullOrEmpty(_filter.InvoiceTimespan))
      {
        // This reuses the TimePeriod label, so two rows can show the same label with different
        // periods.
        tbl.AddCell(new Phrase(LocalizationRes.TimePeriod, rcFont));
        tbl.AddCell(new Phrase(_filter.InvoiceTimespan, rcFont));
      }

      if (_filter.Approved != null)
      {
        tbl.AddCell(new Phrase(LocalizationRes.Approved, rcFont));
        tbl.AddCell(new Phrase(_filter.Approved.Value ? LocalizationRes.yes : LocalizationRes.no, rcFont));
      }

      doc.Add(tbl);
    }

    private void WriteList(Document doc)
    {
      var bf = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);

      var rcFont = new Font(bf, 10, Font.NORMAL);

      var boldFont = new Font(bf, 10, Font.BOLD);
      var pageTitle = new Font(bf, 14, Font.NORMAL);

      // The five relative widths sum to 540 and are scaled to the locked total width of 485
      // points. For example, the first column gets 240/540 × 485 ≈ 215.6 points. LockedWidth makes
      // TotalWidth take precedence over WidthPercentage.
      var tbl = new PdfPTable(new float[] { 240f, 80f, 100f, 80f, 40f })
      {
        SpacingBefore = 5f,
        SpacingAfter = 10,
        WidthPercentage = 100,
        TotalWidth = 485,
        LockedWidth = true
      };

      var trFltr = _trackTimeRecordService
        .GetTrackTimeRecordsByIdsOrByFilter(MembershipR.GetUser().UserProviderKey, _filter.SelectedIds, !_filter.SelectedIds.Any(), _filter.InvoiceTimespan, _filter.Timespan, _filter.TicketId, _filter.GroupId, _filter.UserProviderKeys, _filter.ActivityId, _filter.CustomerId, _filter.Invoices, _filter.Approved, _filter.MyTrackTimeRecords);

      tbl.AddCell(new Phrase(LocalizationRes.Name, boldFont));
      tbl.AddCell(new Phrase(LocalizationRes.Currency, boldFont));
      tbl.AddCell(new Phrase(LocalizationRes.Total, boldFont));
      // The price header spans two columns so it sits above each row's amount cell and currency
      // cell.
      tbl.AddCell(new PdfPCell(new Phrase(LocalizationRes.TotalPrice, boldFont)) { Colspan = 2 });

      // Records are grouped by activity and currency together, so one activity billed in two
      // currencies produces two rows. Name, type and unit are taken from the first record in each
      // group, while duration, count and price are summed.
      foreach (var activityData in trFltr
        .GroupBy(gr => new
        {
          gr.ActivityId,
          gr.Currency
        })
        .Select(s => new
        {
          Currency = s.FirstOrDefault().Currency,
          Name = s.FirstOrDefault().Activity.Name,
          Type = s.FirstOrDefault().Activity.Type,
          UnitLabel = s.FirstOrDefault().Activity.UnitLabel,
          Unit = s.FirstOrDefault().Activity.Unit,
          DurationInSeconds = s.Sum(sm => sm.DurationInSeconds),
          Count = s.Sum(sm => sm.Count),
          TotalPrice = s.Sum(sm => sm.TotalPrice)
        })
        .ToList()
      )
      {
        tbl.AddCell(new Phrase(activityData.Name, rcFont));
        tbl.AddCell(new Phrase(activityData.Currency.ToString(), rcFont));

        // General activities show a count with their unit label; all others show the summed
        // duration as text.
        tbl.AddCell(new Phrase(activityData.Type == ActivityTypeEnum.General ? $"{activityData.Count} {activityData.UnitLabel}" : StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(activityData.DurationInSeconds.Value), false), rcFont));

        // The amount is formatted with two decimals in the current culture, so 1234.5 becomes
        // 1234.50. It is right-aligned, and its right border is dropped so that it joins the
        // following currency cell, which has no left border.
        tbl.AddCell(new PdfPCell(new Paragraph(activityData.TotalPrice.ToString("f2"), rcFont)) { BorderWidthRight = 0, HorizontalAlignment = 2 });
        tbl.AddCell(new PdfPCell(new Phrase(activityData.Currency.ToString(), rcFont)) { BorderWidthLeft = 0 });
      }

      // Grand totals are kept per currency because prices in different currencies cannot be added
      // together.
      var trFltrGr = trFltr.GroupBy(gr => gr.Currency);

      var trs = trFltrGr.Select(s => new
      {
        s.Key,
        TotalPrice = s.Sum(c => c.TotalPrice)
      });

      // The Total label spans the first three columns and one row per currency. For example, EUR
      // and USD totals give a two-row label beside two amount/currency rows.
      tbl.AddCell(new PdfPCell(new Phrase(LocalizationRes.Total, boldFont))
      {
        Colspan = 3,
        Rowspan = trs.Count(),
      });

      foreach (var tr in trs)
      {
        tbl.AddCell(new PdfPCell(new Paragraph(tr.TotalPrice.ToString("f2"), boldFont)) { BorderWidthRight = 0, HorizontalAlignment = 2 });
        tbl.AddCell(new PdfPCell(new Phrase(tr.Key.ToString(), boldFont)) { BorderWidthLeft = 0 });
      }

      doc.Add(tbl);
    }
  }
}
