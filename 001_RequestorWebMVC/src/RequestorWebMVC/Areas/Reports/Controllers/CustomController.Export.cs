/*
 * Builds a CSV download from a saved report. It loads the report, runs the query that MakeQuery
 * builds from it, fills an ExportTickets grid with a header and rows, and returns the grid as a
 * semicolon-separated file. List reports give one row per query result, group-by reports give one
 * row per grouped result, and time reports give one row per point on the model's timeline. For
 * list and group-by reports, cell text comes from ExportTickets helpers. Time reports instead read
 * counts by name, through reflection, from properties of the grouped objects that
 * FillModeForTimeGraph puts on the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Web.Mvc;
using LinqKit;
using Requestor.Application.Core;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {

        #region Export current report

        /// <summary>
        /// Export the current report to CSV format
        /// </summary>
        /// <param name="id">Report Id</param>
        /// <param name="transpose">Switches data Columns into Fields</param>
        public ActionResult Export(int id, bool transpose = false)
        {
            // A missing report is not an exception here. It leads to the user message and the
            // redirect below.
            var report = _reportService.GetReport(id);

            if (report == null)
            {
                // The error message is shown on the Index page through the redirect, so the user
                // gets a page instead of an empty file.
                SharedStuff.ShowMessage(this, ControllerResources.ReportsController.ReportDoesNotExist, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                return RedirectToAction("Index");
            }

            // The current user is needed for header titles, for cell values, and for the time zone
            // of the file name stamp.
            var authUser = MembershipR.GetUser();
            // The query is built once and shared by all three report kinds. List reports enumerate
            // it, group-by reports hand it to GroupReport, and time reports pass it to
            // FillModeForTimeGraph.
            var quiry = MakeQuery(report);

            ExportTickets grid = new ExportTickets();

            // List and group-by reports get one header title per report column, in column order,
            // which is the order their row cells follow. Time reports skip this and build their
            // own header further down.
            if (report.ReportType != ReportTypeEnum.Time)
            {
                foreach (var reportColumn in report.ReportColumns)
                {
                    var str = ExportTickets.GetHeaderTitle(reportColumn.ColumnFieldType, authUser, reportColumn.CustomField,
                        reportColumn.CustomFormField, null, reportColumn.Sla, reportColumn.Priority);
                    grid.Header.Add(str);
                }
            }

            // Each query result becomes one row, with one cell per non-null report column in
            // column order.
            if (report.ReportType == ReportTypeEnum.ListReport)
            {
                foreach (var ticAllStatusListResult in quiry.ToList())
                {
                    var ticket = ticAllStatusListResult.ticket;

                    var row = new ExportTickets.Row();

                    foreach (var reportColumn in report.ReportColumns)
                    {
                        if (reportColumn != null)
                        {
                            // The whole query result is passed, not only its ticket, so
                            // GetCellValue can read every value the result carries for the
                            // column's field type, custom field, custom form field, SLA or
                            // priority.
                            var d = ExportTickets.GetCellValue(true, reportColumn.ColumnFieldType, authUser,
                                ticAllStatusListResult,
                                reportColumn.CustomFieldId, reportColumn.CustomFormFieldId,
                                null, reportColumn.SlaId, reportColumn.PriorityId);
                            row.Fields.Add(d);
                        }
                    }
                    grid.Rows.Add(row);
                }
            }
            else if (report.ReportType == ReportTypeEnum.GroupBy)
            {
                // The first column marked Sort chooses the ordering of the grouped rows. A
                // group-by report therefore needs at least one such column, or sortCol is null
                // when its field type is read.
                var sortCol = report.ReportColumns
                    .Where(x => x.Sort)
                    .FirstOrDefault();

                // The sort map must hold an entry for the sort column's field type, because First
                // throws when nothing matches. The entry's value is the sort expression handed to
                // GroupReport.
                var sortBy = sort
                    .Where(fr => fr.Key == sortCol.ColumnFieldType)
                    .First()
                    .Value;

                // The direction is appended to the expression: an expression S becomes "S DESC"
                // when SortDesc is set and "S ASC" otherwise.
                if (sortCol.SortDesc)
                    sortBy += " DESC";
                else sortBy += " ASC";

                // Grouping uses only the columns that have no aggregation function. The full
                // column list is still passed so that aggregated columns can be computed for each
                // group.
                var grouped = _reportService.GroupReport(quiry,
                    _reportService.WhereReportColumnsWithoutAggregationFunction(report.ReportColumns.ToList()).ToList(),
                    sortBy, report.ReportColumns.ToList());

                // Each grouped result is dynamic, so its members are resolved at run time by
                // GetCellValue.
                foreach (dynamic groupByRes in grouped)
                {
                    var row = new ExportTickets.Row();
                    foreach (var reportColumn in report.ReportColumns)
                    {
                        if (reportColumn != null)
                        {
                            // The true flag goes to the GetCellValue overload that takes a grouped
                            // result, as opposed to the list-report call above.
                            bool isCol = true;
                            var d = ExportTickets.GetCellValue(isCol, reportColumn.ColumnFieldType, authUser,
                                reportColumn.CustomFieldId, reportColumn.CustomFormFieldId,
                                reportColumn.SlaId, reportColumn.PriorityId, groupByRes);
                            row.Fields.Add(d);
                        }
                    }
                    grid.Rows.Add(row);
                }
            }
            else if (report.ReportType == ReportTypeEnum.Time)
            {
                // The first header cell labels the period column with the localized text of the
                // graph type.
                grid.Header.Add(Languages.GetText(report.LineGraphType));
                foreach (var reportColumn in report.ReportColumns)
                {
                    // A time column can produce several titles, for example one per enum member or
                    // per customer. That is why AddRange is used, and the row cells below follow
                    // the same column order.
                    var str = ExportTickets.GetHeaderTitleForTime(reportColumn.ColumnFieldType, reportColumn.Sla);
                    grid.Header.AddRange(str);
                }

                var reportModel = new ReportShowModel();
                // FillModeForTimeGraph fills the model's timeline, the three group lists and the
                // customer list that the loop below reads.
                FillModeForTimeGraph(report, reportModel, quiry);

                // The null fallbacks turn a missing list into an empty one, so each lookup below
                // yields null and its cells fall back to "0" instead of throwing.
                IList<dynamic> ticketsGroupList = reportModel.TicketsGroupList ?? new List<dynamic>();
                IList<dynamic> ticketsGroupClosedList = reportModel.TicketsGroupClosedList ?? new List<dynamic>();
                IList<dynamic> ticketsGroupSolvedList = reportModel.TicketsGroupSolvedList ?? new List<dynamic>();

                // There is one row per timeline point. Its first cell is a period label, and the
                // group for that period is found by matching key parts against the date.
                foreach (var date in reportModel.TimeLine)
                {
                    dynamic groupBy = null;
                    dynamic groupByClosed = null;
                    dynamic groupBySolved = null;

                    var row = new ExportTickets.Row();

                    switch (report.LineGraphType)
                    {
                        case LineGraphTypeEnum.Year:
                        {
                            groupBy = ticketsGroupList.FirstOrDefault(fr => fr.Key.Year == date.Year);
                            groupByClosed = ticketsGroupClosedList.FirstOrDefault(fr => fr.Key.Year == date.Year);
                            groupBySolved = ticketsGroupSolvedList.FirstOrDefault(fr => fr.Key.Year == date.Year);

                            row.Fields.Add(date.Year);
                            break;
                        }
                        case LineGraphTypeEnum.Month:
                        {
                            // Months repeat every year, so the group key is matched on year and
                            // month together.
                            groupBy = ticketsGroupList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month);
                            groupByClosed = ticketsGroupClosedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month);
                            groupBySolved = ticketsGroupSolvedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month);

                            row.Fields.Add(string.Format("{0}, {1}", date.Year, date.Month));
                            break;
                        }
                        case LineGraphTypeEnum.Week:
                        {
                            // The week number is the day of the year divided by 7, rounded down.
                            // Day 6 gives 0, day 10 gives 1 (10/7 = 1.43), and day 366 gives 52.
                            // The group keys' Week values must be computed the same way for
                            // periods to match.
                            int weekNumber = Convert.ToInt32(Math.Floor((decimal) date.DayOfYear/7));

                            groupBy = ticketsGroupList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Week == weekNumber);
                            groupByClosed = ticketsGroupClosedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Week == weekNumber);
                            groupBySolved = ticketsGroupSolvedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Week == weekNumber);

                            // The label recomputes the same week number, so "Y / 1" appears for
                            // day 10 of year Y.
                            row.Fields.Add(string.Format("{0} / {1}", date.Year,
                                Convert.ToInt32(Math.Floor((decimal) date.DayOfYear/7))));
                            break;
                        }
                        case LineGraphTypeEnum.Day:
                        {
                            groupBy = ticketsGroupList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month && fr.Key.Day == date.Day);
                            groupByClosed = ticketsGroupClosedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month && fr.Key.Day == date.Day);
                            groupBySolved = ticketsGroupSolvedList.FirstOrDefault(fr =>
                                fr.Key.Year == date.Year && fr.Key.Month == date.Month && fr.Key.Day == date.Day);

                            // "d" is the short date pattern of the current culture, so the label
                            // format depends on the request culture.
                            row.Fields.Add(date.ToString("d"));
                            break;
                        }
                    }

                    // Columns are handled in report order. Each branch adds a fixed number of
                    // cells, one per enum member, customer or count, to keep the rows aligned with
                    // the header titles.
                    foreach (var reportColumn in report.ReportColumns)
                    {
                        if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketSource) //по источникам
                        {
                            // Enum.GetValues returns the members in value order, which fixes the
                            // order of the per-source cells.
                            var values = Enum.GetValues(typeof (TicketSourceEnum));

                            for (int index = 0; index < values.Length; index++)
                            {
                                var tickSource = (TicketSourceEnum) values.GetValue(index);

                                // When the period has no group, this column adds a zero for each
                                // cell of the row.
                                if (groupBy != null)
                                {
                                    // The group object must expose a property named "TicketSource"
                                    // followed by the member name. A member X is read from the
                                    // property "TicketSourceX", and GetProperty returns null when
                                    // no such property exists.
                                    var val = groupBy.GetType().GetProperty("TicketSource" + tickSource.ToString());
                                    int value = val.GetValue(groupBy);

                                    row.Fields.Add(groupBy != null
                                        ? groupBy.GetType().GetProperty("TicketSource" + tickSource.ToString()).GetValue(groupBy)
                                            .ToString()
                                        : "0");
                                }
                                else
                                {
                                    row.Fields.Add("0");
                                }
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketType)
                        {
                            // The same pattern applies to ticket types: there is one cell per
                            // TicketTypeEnum member, read from a property named "TicketType" plus
                            // the member name.
                            var values = Enum.GetValues(typeof (TicketTypeEnum));

                            for (int index = 0; index < values.Length; index++)
                            {
                                var tickType = (TicketTypeEnum) values.GetValue(index);

                                if (groupBy != null)
                                {
                                    var val = groupBy.GetType().GetProperty("TicketType" + tickType.ToString());
                                    int value = val.GetValue(groupBy);

                                    row.Fields.Add(groupBy != null
                                        ? groupBy.GetType().GetProperty("TicketType" + tickType.ToString()).GetValue(groupBy)
                                            .ToString()
                                        : "0");
                                }
                                else
                                {
                                    row.Fields.Add("0");
                                }
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketSummaryState)
                        {
                            // There is one cell per summary state, read from a property named
                            // "TicketSummaryState" plus the member name.
                            var values = Enum.GetValues(typeof (TicketSummaryStateEnum));

                            for (int index = 0; index < values.Length; index++)
                            {
                                var tickStatus = (TicketSummaryStateEnum) values.GetValue(index);

                                if (groupBy != null)
                                {
                                    var val = groupBy.GetType()
                                        .GetProperty("TicketSummaryState" + tickStatus.ToString());
                                    int value = val.GetValue(groupBy);

                                    row.Fields.Add(groupBy != null
                                        ? groupBy.GetType()
                                            .GetProperty("TicketSummaryState" + tickStatus.ToString())
                                            .GetValue(groupBy)
                                            .ToString()
                                        : "0");
                                }
                                else
                                {
                                    row.Fields.Add("0");
                                }
                            }
                        }
                        else if (reportColumn.ColumnFieldType ==
                                 ColumnFieldEnum.Customer) //если кастомер, то проверяем еще по конкретным кастомерам
                        {
                            // The first customer cell comes from the CustomerIdWithOut property of
                            // the group.
                            if (groupBy != null)
                            {
                                row.Fields.Add(groupBy != null
                                    ? groupBy.GetType().GetProperty("CustomerIdWithOut").GetValue(groupBy).ToString()
                                    : "0");
                            }
                            else
                            {
                                row.Fields.Add("0");
                            }

                            // Then there is one cell per customer in the model, read from a
                            // property named "CustomerId" plus the customer's id. A customer with
                            // id 7 is read from "CustomerId7".
                            foreach (var customer in reportModel.AllCustomers)
                            {
                                if (groupBy != null)
                                {
                                    var col = groupBy.GetType().GetProperty("CustomerId" + customer.Id.ToString());
                                    int value = col.GetValue(groupBy);

                                    row.Fields.Add(groupBy != null
                                        ? groupBy.GetType().GetProperty("CustomerId" + customer.Id.ToString()).GetValue(groupBy)
                                            .ToString()
                                        : "0");
                                }
                                else
                                {
                                    row.Fields.Add("0");
                                }
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketCountAdd)
                        {
                            // The count of added tickets comes from the general group for the
                            // period.
                            if (groupBy != null)
                            {
                                row.Fields.Add(groupBy != null
                                    ? groupBy.GetType().GetProperty("TicketCountAdd").GetValue(groupBy).ToString()
                                    : "0");
                            }
                            else
                            {
                                row.Fields.Add("0");
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketCountClosed) //закрытые/решенные даты
                        {
                            // Closed counts are read from the closed group list matched to this
                            // period, not from the general group. A period can therefore show
                            // closed tickets even when it has no general group.
                            if (groupByClosed != null)
                            {
                                row.Fields.Add(groupByClosed != null
                                    ? groupByClosed.GetType().GetProperty("TicketCountClosed").GetValue(groupByClosed)
                                        .ToString()
                                    : "0");
                            }
                            else
                            {
                                row.Fields.Add("0");
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.TicketCountSolved)
                        {
                            // Solved counts likewise come from their own list, through
                            // groupBySolved.
                            if (groupBySolved != null)
                            {
                                row.Fields.Add(groupBySolved != null
                                    ? groupBySolved.GetType().GetProperty("TicketCountSolved").GetValue(groupBySolved)
                                        .ToString()
                                    : "0");
                            }
                            else
                            {
                                row.Fields.Add("0");
                            }
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.SlaInTimeCount) // Sla в рамках
                        {
                            // The property "SlaInTimeCount" plus the column's SLA id holds a list
                            // of TicketSla sequences. These are flattened and the SLAs for which
                            // HasTimeLeft is false are counted. SlaId must have a value whenever
                            // this column type is used.
                            row.Fields.Add(groupBy != null
                                ? ((List<IEnumerable<TicketSla>>) groupBy.GetType().GetProperty("SlaInTimeCount" + reportColumn.SlaId.Value).GetValue(groupBy))
                                    .SelectMany(sl => sl)
                                    .Count(cn => !_slaService.HasTimeLeft(cn))
                                    .ToString()
                                : "0");
                        }
                        else if (reportColumn.ColumnFieldType == ColumnFieldEnum.SlaBreachedCount) // Sla не в рамках
                        {
                            // This reads the matching "SlaBreachedCount" property for the SLA id,
                            // and here the flattened SLAs for which HasTimeLeft is true are
                            // counted.
                            row.Fields.Add(groupBy != null
                                ? ((List<IEnumerable<TicketSla>>) groupBy.GetType().GetProperty("SlaBreachedCount" + reportColumn.SlaId.Value).GetValue(groupBy))
                                    .SelectMany(sl => sl)
                                    .Count(cn => _slaService.HasTimeLeft(cn)).ToString()
                                : "0");
                        }
                    }

                    grid.Rows.Add(row);
                }
            }

            // The stamp uses the user's local time and underscores in the clock part, because
            // colons are not allowed in Windows file names.
            var fileName = string.Format("Requestor Report {0:yyyy-MM-dd HH_mm_ss}",
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, authUser.TimeZone));

            // Transposing happens after the whole grid is built, so the header and every row move
            // together.
            if (transpose)
            {
                grid = grid.Transpose();
            }

            // Pending changes in the unit of work are committed before the file result is
            // returned.
            _unitOfWork.SaveChanges();

            // The grid is written with ';' as the field separator, under the stamped .csv name.
            return new CsvActionResult(grid, fileName + ".csv", ';');
        }

        #endregion Export current report
    }
}
