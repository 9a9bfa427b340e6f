/*
 * Maps a column type and one ticket-list row to a header text and a cell value for the exports.
 * GetHeaderTitle and GetCellValue take the same kind of extra arguments (custom field, form field,
 * group title, SLA, priority), so a caller can produce a column's header and then each row's value
 * for it. Cell values come from the row's Ticket or from aggregates carried on the
 * TicketListResult. They are returned as object: most are text, but vote counts and decimal or
 * integer field values stay numeric.
 */
using System;
using System.Linq;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// Titles and cell values of the ticket list's columns (CustomColumn) for the exports.
    /// </summary>
    public partial class ExportTickets
    {
        /// <summary>
        /// Column title: the custom field, form field, SLA or priority name for those columns,
        /// the group title for grouped form fields, else the localized column name.
        /// </summary>
        public static string GetHeaderTitle(ColumnFieldEnum columnFieldType, MembershipUserR user, CustomField customField, CustomFormField customFormField, string groupByTitle, Sla sla, Priority priority)
        {
            // Only the five configurable column types need their object. When that object is
            // missing, the title is empty rather than an error.
            switch (columnFieldType)
            {
                case ColumnFieldEnum.CustomField:
                    // End users see EndUserTitle when it is set. Operators, a null user, or an
                    // empty EndUserTitle get OperatorTitle.
                    return customField != null ? (user != null && !user.IsOperator && !string.IsNullOrEmpty(customField.EndUserTitle) ? customField.EndUserTitle : customField.OperatorTitle) : string.Empty;
                case ColumnFieldEnum.CustomFormField:
                    return customFormField != null ? customFormField.Title : string.Empty;
                case ColumnFieldEnum.CustomFormFieldGroupedByTitle:
                    return groupByTitle ?? string.Empty;
                case ColumnFieldEnum.Sla:
                    return sla != null ? sla.Name : string.Empty;
                case ColumnFieldEnum.Priority:
                    return priority != null ? priority.Name : string.Empty;
                default:
                    // Every other column uses the localized text of its enum value.
                    return columnFieldType.GetText();
            }
        }

        /// <summary>
        /// Value of one column for one ticket row. Times are shown in the user's time zone (CSV in
        /// a sortable format); an SLA column computes the time left of the ticket's latest SLA of
        /// that id, which may update the tracked TicketSla (the caller saves). Columns that only
        /// make sense in grouped reports give an empty value.
        /// </summary>
        public static object GetCellValue(bool csv, ColumnFieldEnum columnFieldType, MembershipUserR user, TicketListResult row, int? customFieldId, int? customFormFieldId, string groupByTitle, int? slaId, int? priorityId)
        {
            var ticket = row.ticket;
            // Dates are converted from UTC into user.TimeZone, so user must not be null for the
            // date columns. CSV gets the fixed "yyyy-MM-dd HH:mm:ss" format, while other exports
            // use the culture's short date and time ("g"). A null date gives an empty string.
            Func<DateTime?, string> date = utc => utc == null ? string.Empty : TimeZoneInfo.ConvertTimeFromUtc(utc.Value, user.TimeZone).ToString(csv ? "yyyy-MM-dd HH:mm:ss" : "g");
            // Durations stored in seconds are turned into text; for example, 5400 seconds is
            // passed on as a TimeSpan of 1 hour 30 minutes. A null value gives an empty string.
            Func<long?, string> seconds = s => s == null ? string.Empty : StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(s.Value), false);

            switch (columnFieldType)
            {
                case ColumnFieldEnum.Subject:
                    return ticket.Subject;
                case ColumnFieldEnum.ID:
                    return ticket.TicketREF;
                case ColumnFieldEnum.ReportedBy:
                    return ticket.SubmitterFullName;
                case ColumnFieldEnum.ReportedByLastNameFirst:
                    return ticket.SubmitterFullNameLastNameFirst;
                case ColumnFieldEnum.Operator:
                    return ticket.SolverFullName;
                case ColumnFieldEnum.OperatorLastNameFirst:
                    return ticket.SolverFullNameLastNameFirst;
                case ColumnFieldEnum.Specialist:
                    return ticket.Escalated2ndLineSupportFullName;
                case ColumnFieldEnum.Service:
                    // The service and its parent, shown as Department, may be missing; the
                    // null-conditional then returns null.
                    return ticket.Service?.Name;
                case ColumnFieldEnum.Department:
                    return ticket.Service?.Parent?.Name;
                case ColumnFieldEnum.Customer:
                    return ticket.Customer?.Name;
                case ColumnFieldEnum.Created:
                    return date(ticket.CreatedUTC);
                case ColumnFieldEnum.StartedSolving:
                    return date(ticket.StartSolvingUTC);
                case ColumnFieldEnum.Deadline:
                    return date(ticket.DeadlineUTC);
                case ColumnFieldEnum.MarkedAsSolved:
                    return date(ticket.MarkedAsSolvedUTC);
                case ColumnFieldEnum.Closed:
                    return date(ticket.ClosedUTC);
                case ColumnFieldEnum.LastActivityDate:
                    return date(ticket.LastActivityDateUtc);
                case ColumnFieldEnum.Progress:
                    // Example: 40 gives "40 %", and null gives an empty string.
                    return ticket.ProgressPercentage == null ? string.Empty : ticket.ProgressPercentage + " %";
                case ColumnFieldEnum.TicketState:
                    return ticket.TicketState.GetText();
                case ColumnFieldEnum.TicketSummaryState:
                    return ticket.TicketSummaryState.GetText();
                case ColumnFieldEnum.TicketEscalationState:
                    return ticket.TicketEscalationState.GetText();
                case ColumnFieldEnum.TicketType:
                    return ticket.TicketType.GetText();
                case ColumnFieldEnum.TicketSource:
                    return ticket.TicketSource.GetText();
                case ColumnFieldEnum.TrackTimeSum:
                    return seconds(row.trackTimeSumInSeconds);
                case ColumnFieldEnum.TaskTrackTimeSum:
                    return seconds(row.taskTrackTimeSumInSeconds);
                case ColumnFieldEnum.TicketVote:
                    // Returned as a number, not as text.
                    return row.votesCount;
                case ColumnFieldEnum.TicketTags:
                    // Tag links without a loaded Tag are skipped.
                    return row.ticketTags == null ? string.Empty : string.Join(", ", row.ticketTags.Where(x => x.Tag != null).Select(x => x.Tag.Name));
                case ColumnFieldEnum.CustomerAndUserTags:
                    return row.userAndCustomerTags == null ? string.Empty : string.Join(", ", row.userAndCustomerTags.Select(x => x.Name));
                case ColumnFieldEnum.Products:
                    return row.products == null ? string.Empty : string.Join(", ", row.products.Select(x => x.Name));
                case ColumnFieldEnum.ProductsCategories:
                    return row.productsCategories == null ? string.Empty : string.Join(", ", row.productsCategories.Select(x => x.Name));
                case ColumnFieldEnum.Categories:
                    return ticket.CategoryItems == null ? string.Empty : string.Join(", ", ticket.CategoryItems.Select(x => x.Name));
                case ColumnFieldEnum.CustomField:
                    {
                        // Only the first value for that field id is used. The checks below test
                        // one typed value after another, so the first one set wins, in this order:
                        // selected item, check box, date, decimal, integer, then text.
                        var data = ticket.CustomFieldsInTicket?.FirstOrDefault(x => x.CustomFieldId == customFieldId);
                        if (data == null)
                            return string.Empty;
                        if (data.SelectedCustomFieldItem != null)
                            return data.SelectedCustomFieldItem.Text;
                        if (data.CheckBoxValue != null)
                            return data.CheckBoxValue.Value ? LocalizationRes.yes : LocalizationRes.no;
                        // Dates here use the current culture's short date with no time-zone
                        // conversion, unlike the date columns above.
                        if (data.DateValue != null)
                            return data.DateValue.Value.ToShortDateString();
                        if (data.DecimalValue != null)
                            return data.DecimalValue.Value;
                        if (data.IntegerValue != null)
                            return data.IntegerValue.Value;
                        return data.TextBoxValue;
                    }
                case ColumnFieldEnum.CustomFormField:
                case ColumnFieldEnum.CustomFormFieldGroupedByTitle:
                    {
                        // Grouped columns show the first filled form field of that title.
                        var data = columnFieldType == ColumnFieldEnum.CustomFormField
                            ? ticket.CustomFormFieldsData?.FirstOrDefault(x => x.CustomFormFieldId == customFormFieldId)
                            : ticket.CustomFormFieldsData?.FirstOrDefault(x => x.CustomFormField != null && x.CustomFormField.Title == groupByTitle);
                        // A ticket with no data for the field, or no form data at all, gives an
                        // empty cell.
                        if (data == null)
                            return string.Empty;
                        if (data.SelectedCustomFormFieldItem != null)
                            return data.SelectedCustomFormFieldItem.Title;
                        // Multi-choice fields give the titles of all checked items, ordered by
                        // Index and joined by commas. For example, checked items with Index 2 and
                        // 0 come out with the Index 0 title first.
                        if (data.CustomFormFieldItemsData != null && data.CustomFormFieldItemsData.Any(x => x.CheckBoxValue))
                            return string.Join(", ", data.CustomFormField.CustomFormFieldItems.Where(i => data.CustomFormFieldItemsData.Any(x => x.CheckBoxValue && x.CustomFormFieldItemId == i.Id)).OrderBy(i => i.Index).Select(i => i.Title));
                        if (data.CheckBoxValue != null)
                            return data.CheckBoxValue.Value ? LocalizationRes.yes : LocalizationRes.no;
                        if (data.DateValue != null)
                            return data.DateValue.Value.ToShortDateString();
                        if (data.DecimalValue != null)
                            return data.DecimalValue.Value;
                        // Integer values of a Time field are seconds and are shown as a duration;
                        // other integers stay numeric.
                        if (data.IntegerValue != null)
                            return data.CustomFormField != null && data.CustomFormField.Type == Requestor.Domain.Enumerations.CustomFieldTypeEnum.Time
                                ? StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(data.IntegerValue.Value), false)
                                : (object)data.IntegerValue.Value;
                        return data.TextBoxValue;
                    }
                case ColumnFieldEnum.Sla:
                    {
                        // Among the history entries for this SLA, the one with the highest
                        // HistoryIndex is used.
                        var ticketSla = ticket.TicketSlas?.Where(x => x.SlaId == slaId).OrderByDescending(x => x.HistoryIndex).FirstOrDefault();
                        if (ticketSla == null)
                            return string.Empty;
                        var timeLeft = IoCWorker.Resolve<ISlaService>().GetTimeLeft(ticketSla);
                        if (timeLeft == null)
                            return string.Empty;
                        // Overdue SLAs get a leading minus before the absolute duration. For
                        // example, a time left of minus 90 minutes gives "-" followed by the text
                        // for 1 hour 30 minutes.
                        return (timeLeft.Value < TimeSpan.Zero ? "-" : string.Empty) + StringUtils.TimeSpan2Text(timeLeft.Value.Duration(), true);
                    }
                case ColumnFieldEnum.Priority:
                    {
                        // Uses the ticket's entry for this priority id. A missing entry or missing
                        // value gives an empty string.
                        var ticketPriority = ticket.TicketPriorities?.FirstOrDefault(x => x.PriorityId == priorityId);
                        return ticketPriority?.PriorityValue?.Name ?? string.Empty;
                    }
                default:
                    // Any column not listed above yields an empty cell.
                    return string.Empty;
            }
        }
    }
}
