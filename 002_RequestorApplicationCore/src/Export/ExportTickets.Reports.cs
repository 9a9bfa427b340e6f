using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// Titles and cell values of the custom reports' grouped and time columns, and the turned
    /// table of a report export.
    /// </summary>
    public partial class ExportTickets
    {
        /// <summary>
        /// Value of one column for one row of a grouped report (ReportService.GroupReport names the
        /// row's members after its columns). An SLA count column counts the group's ticket SLAs of
        /// that SLA: met ones for SlaInTimeCount, breached ones for SlaBreachedCount.
        /// </summary>
        public static object GetCellValue(bool csv, ColumnFieldEnum columnFieldType, MembershipUserR user, int? customFieldId, int? customFormFieldId, int? slaId, int? priorityId, object groupRow)
        {
            Func<string, object> member = name => groupRow?.GetType().GetProperty(name)?.GetValue(groupRow);

            switch (columnFieldType)
            {
                case ColumnFieldEnum.TicketState:
                    return (member("TicketState") as Enum)?.GetText();
                case ColumnFieldEnum.TicketType:
                    return (member("TicketType") as Enum)?.GetText();
                case ColumnFieldEnum.TicketSource:
                    return (member("TicketSource") as Enum)?.GetText();
                case ColumnFieldEnum.Customer:
                    return member("Customer");
                case ColumnFieldEnum.Specialist:
                    return member("Specialist");
                case ColumnFieldEnum.Operator:
                    return member("Operator");
                case ColumnFieldEnum.ReportedBy:
                    return member("ReportedBy");
                case ColumnFieldEnum.Service:
                    return member("Service");
                case ColumnFieldEnum.CustomField:
                    return member("SelectedCustomFormFieldItemTitle");
                case ColumnFieldEnum.GroupByAvgTrackTime:
                case ColumnFieldEnum.GroupBySumWatchTime:
                    {
                        var seconds = member(columnFieldType == ColumnFieldEnum.GroupByAvgTrackTime ? "GroupByAvgTrackTime" : "GroupBySumWatchTime");
                        return seconds == null ? string.Empty : StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(Convert.ToDouble(seconds)), false);
                    }
                case ColumnFieldEnum.GroupByCount:
                    return member("GroupByCount");
                case ColumnFieldEnum.GroupByCountOpen:
                    return member("GroupByCountOpen");
                case ColumnFieldEnum.GroupByCountClose:
                    return member("GroupByCountClose");
                case ColumnFieldEnum.GroupByDeadlineOpen:
                    return member("GroupByDeadlineOpen");
                case ColumnFieldEnum.GroupByDeadlineClose:
                    return member("GroupByDeadlineClose");
                case ColumnFieldEnum.GroupByDeadlineDiscusses:
                    return member("GroupByDeadlineDiscusses");
                case ColumnFieldEnum.GroupByDeadlineWithoutTerm:
                    return member("GroupByDeadlineWithoutTerm");
                case ColumnFieldEnum.SlaInTimeCount:
                case ColumnFieldEnum.SlaBreachedCount:
                    {
                        var inTime = columnFieldType == ColumnFieldEnum.SlaInTimeCount;
                        var ticketSlas = member((inTime ? "SlaInTimeCount" : "SlaBreachedCount") + slaId) as IEnumerable<IEnumerable<TicketSla>>;
                        if (ticketSlas == null)
                            return 0;
                        // Counted as the time report counts them (CustomController.Export).
                        var slaService = IoCWorker.Resolve<ISlaService>();
                        return ticketSlas.SelectMany(sl => sl).Count(cn => slaService.HasTimeLeft(cn) != inTime);
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Titles of one column of a time report, in the order its cells are written: one per
        /// source, type or summary state, for customers one for tickets without a customer and one
        /// per customer, for an SLA count the SLA's name with the count's name, else the column name.
        /// </summary>
        public static List<string> GetHeaderTitleForTime(ColumnFieldEnum columnFieldType, Sla sla)
        {
            switch (columnFieldType)
            {
                case ColumnFieldEnum.TicketSource:
                    return Enum.GetValues(typeof(TicketSourceEnum)).Cast<TicketSourceEnum>().Select(sl => sl.GetText()).ToList();
                case ColumnFieldEnum.TicketType:
                    return Enum.GetValues(typeof(TicketTypeEnum)).Cast<TicketTypeEnum>().Select(sl => sl.GetText()).ToList();
                case ColumnFieldEnum.TicketSummaryState:
                    return Enum.GetValues(typeof(TicketSummaryStateEnum)).Cast<TicketSummaryStateEnum>().Select(sl => sl.GetText()).ToList();
                case ColumnFieldEnum.Customer:
                    {
                        var titles = new List<string> { LocalizationRes.withoutCustomer };
                        titles.AddRange(IoCWorker.Resolve<ICustomerService>().GetAll().Select(sl => sl.Name));
                        return titles;
                    }
                case ColumnFieldEnum.SlaInTimeCount:
                case ColumnFieldEnum.SlaBreachedCount:
                    return new List<string> { string.Format("{0} - {1}", sla?.Name, columnFieldType.GetText()) };
                default:
                    return new List<string> { columnFieldType.GetText() };
            }
        }

        /// <summary>
        /// The table turned by 90 degrees: the header becomes the first column and each ticket (or
        /// period) a column of its own. Short rows are padded with empty cells.
        /// </summary>
        public ExportTickets Transpose()
        {
            var table = new List<List<object>> { Header.Cast<object>().ToList() };
            table.AddRange(Rows.Select(sl => sl.Fields));

            var transposed = new ExportTickets();
            var width = table.Max(mx => mx.Count);
            for (int column = 0; column < width; column++)
            {
                var cells = table.Select(sl => column < sl.Count ? sl[column] : null).ToList();
                if (column == 0)
                {
                    transposed.Header = cells.Select(sl => sl?.ToString()).ToList();
                }
                else
                {
                    transposed.Rows.Add(new Row { Fields = cells });
                }
            }

            return transposed;
        }
    }
}
