/*
 * Builds report and dashboard data over tickets, and manages the stored report definitions and
 * report groups behind it. GroupReport turns a report's column list into Dynamic LINQ strings: it
 * groups tickets by the chosen key columns and projects per-group counts and sums, passing SLA ids
 * as positional parameters. The aggregateColumns list splits a report's columns into key columns
 * and aggregate columns. The desktop methods run fixed LINQ queries that count tickets by state
 * and type, compare one operator with the average of other solvers, and sort open deadlines into
 * overdue, due within 24 hours and later. WorkSheetForTicket gathers tracked time from ticket
 * records and task records, clips interval records to a requested window and converts dates into
 * the requesting user's time zone. The report-group methods and CopyReport call SaveChanges
 * themselves, while ReportAdd, ReportEdit and DeleteReport do not.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Requestor.Application.Services
{
    /// <summary>
    /// Holds no per-call state: besides the injected collaborators it keeps only the two read-only
    /// lookup tables below, which GroupReport and the column-splitting methods consult.
    /// </summary>
    public class ReportService : IReportService
    {
        /// <summary>
        /// Collaborators are assigned once in the constructor; _unitOfWork is the only one used to
        /// commit, and only the report-group methods and CopyReport call it.
        /// </summary>
        private IReportRepository _reportRepository;
        private IReportColumnRepository _reportColumnRepository;
        private IReportConditionRepository _reportConditionRepository;
        private IReportGroupRepository _reportGroupRepository;
        private ITicketRepository _ticketRepository;
        private ITicketSysMessageRepository _ticketSysMessageRepository;
        private ICustomerRepository _customerRepository;
        private ITaskService _taskService;
        private ITrackTimeRecordRepository _trackTimeRecordRepository;
        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// Column types that produce a per-group value rather than a grouping key. The Where...
        /// methods split a report's columns by membership in this list; GroupReport adds a
        /// projection only for the types that have a case in its switch.
        /// </summary>
        private readonly List<ColumnFieldEnum> aggregateColumns = new List<ColumnFieldEnum>()
        {
            ColumnFieldEnum.GroupByAvgTrackTime,
            ColumnFieldEnum.GroupByCount,
            ColumnFieldEnum.GroupByDeadlineDiscusses,
            ColumnFieldEnum.GroupByDeadlineClose,
            ColumnFieldEnum.CountTicketNotCloseOnTimeFAIL,
            ColumnFieldEnum.GroupByDeadlineOpen,
            ColumnFieldEnum.GroupByCountClose,
            ColumnFieldEnum.GroupByCountOpen,
            ColumnFieldEnum.GroupByDeadlineWithoutTerm,
            ColumnFieldEnum.CountTicketWithoutSLAAchieved,
            ColumnFieldEnum.CountTicketWithoutSLABreached,
            ColumnFieldEnum.SlaInTimeCount,
            ColumnFieldEnum.SlaBreachedCount,
            ColumnFieldEnum.SumBillingDuration,
            ColumnFieldEnum.SumTrackTime,
            ColumnFieldEnum.GroupBySumWatchTime
        };

        /// <summary>
        /// Maps each groupable column type to its Dynamic LINQ key fragment. Id-based types group
        /// on the id and carry the name under an AS alias, so two services with the same name stay
        /// separate groups. The select in GroupReport later reads these names back through it.Key;
        /// fragments without an alias are exposed under their property name, such as TicketState.
        /// </summary>
        private readonly Dictionary<ColumnFieldEnum, string> ColumnFieldEnum2GroupString = new Dictionary<ColumnFieldEnum, string>
        {
            {
                ColumnFieldEnum.Service,
                "it.ticket.ServiceId, it.ticket.Service.Name AS ServiceName"
            },
            {
                ColumnFieldEnum.Customer,
                "it.ticket.CustomerId, it.ticket.Customer.Name AS CustomerName"
            },
            {
                ColumnFieldEnum.ReportedBy,
                "it.ticket.SubmitterKey, it.ticket.SubmitterFullName AS SubmitterFullName"
            },
            {
                ColumnFieldEnum.TicketState,
                "it.ticket.TicketState"
            },
            {
                ColumnFieldEnum.Operator,
                "it.ticket.SolverKey, it.ticket.SolverFullName AS SolverFullName"
            },
            {
                ColumnFieldEnum.Specialist,
                "it.ticket.Escalated2ndLineSupportKey, it.ticket.Escalated2ndLineSupportFullName AS Escalated2ndLineSupportFullName"
            },
            {
                ColumnFieldEnum.TicketType,
                "it.ticket.TicketType"
            },
            {
                ColumnFieldEnum.TicketSource,
                "it.ticket.TicketSource"
            }
        };

        public ReportService(IReportRepository reportRepository, IReportColumnRepository reportColumnRepository,
            IReportConditionRepository reportConditionRepository, ITicketRepository ticketRepository,
            IReportGroupRepository reportGroupRepository, ITicketSysMessageRepository ticketSysMessageRepository,
            ICustomerRepository customerRepository, ITaskService taskService, ITrackTimeRecordRepository trackTimeRecordRepository,
            IUnitOfWork unitOfWork)
        {
            _taskService = taskService;
            _reportRepository = reportRepository;
            _reportColumnRepository = reportColumnRepository;
            _reportConditionRepository = reportConditionRepository;
            _reportGroupRepository = reportGroupRepository;
            _trackTimeRecordRepository = trackTimeRecordRepository;
            _ticketRepository = ticketRepository;
            _ticketSysMessageRepository = ticketSysMessageRepository;
            _customerRepository = customerRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Counts through the same filter as WhereReportColumnsWithoutAggregationFunction, so the
        /// two always agree.
        /// </summary>
        public int CountReportColumnsWithOutAgreagationFunction(List<ReportColumn> columns)
        {
            return WhereReportColumnsWithoutAggregationFunction(columns).Count;
        }

        /// <summary>
        /// Keeps the columns whose type is not in aggregateColumns, in their original order.
        /// Together with the method below it splits any column list into two disjoint parts, and an
        /// empty input gives an empty list.
        /// </summary>
        public List<ReportColumn> WhereReportColumnsWithoutAggregationFunction(List<ReportColumn> columns)
        {
            return columns.Where(fr => !aggregateColumns.Contains(fr.ColumnFieldType)).ToList();
        }

        /// <summary>
        /// The complement of the filter above: only columns whose type is listed in
        /// aggregateColumns.
        /// </summary>
        public List<ReportColumn> WhereReportColumnsOnlyAggregationFunction(List<ReportColumn> columns)
        {
            return columns.Where(fr => aggregateColumns.Contains(fr.ColumnFieldType)).ToList();
        }

        /// <summary>
        /// Only stages the insert; no SaveChanges is called here, unlike InsertReportGroup.
        /// </summary>
        public void ReportAdd(Report report)
        {
            _reportRepository.Insert(report);
        }

        /// <summary>
        /// Loads every report into memory, ordered by Name.
        /// </summary>
        public List<Report> GetReports()
        {
            return _reportRepository.Query().OrderBy(x => x.Name).ToList();
        }

        public int GetReportsCount()
        {
            return _reportRepository.Query().Count();
        }


        /// <summary>
        /// Deletes by id without calling SaveChanges.
        /// </summary>
        public void DeleteReport(int id)
        {
            _reportRepository.Delete(id);
        }

        public Report GetReport(int id)
        {
            return _reportRepository.Get(id);
        }

        /// <summary>
        /// Builds, but does not run, a grouped query: tickets are grouped on the key fragments of
        /// groupByColumns, optionally sorted, then projected to Key plus one member per handled
        /// entry of allColumns. groupByColumns must hold only CustomField columns or types present
        /// in ColumnFieldEnum2GroupString; any other type throws KeyNotFoundException at the
        /// dictionary lookup. The caller's groupByColumns list is modified in place by the
        /// RemoveAll above.
        /// </summary>
        public IQueryable GroupReport(IQueryable<TicketListResult> query, List<ReportColumn> groupByColumns,
            string sorting, List<ReportColumn> allColumns)
        {
            //select TicketListResult
            var queryReportTicketListResult = (from tlr in query
                                               select new ReportTicketListResult { ticket = tlr.ticket });
            //CustomField delete doublons
            groupByColumns.RemoveAll(x =>
                x.ColumnFieldType == ColumnFieldEnum.CustomField && x != groupByColumns.First(y => y.ColumnFieldType == ColumnFieldEnum.CustomField));

            // By this point only the first CustomField column remains, because RemoveAll compares
            // by reference against the first match. As a result, at most one custom-field join is
            // built below.
            var listGroupBy = new List<string>();
            foreach (var column in groupByColumns)
            {
                if (column.ColumnFieldType == ColumnFieldEnum.CustomField)
                {
                    // Only drop-down custom fields add a key; other custom field types contribute
                    // nothing to the grouping.
                    if (column.CustomFormField.Type == CustomFieldTypeEnum.DropDown)
                    {
                        listGroupBy.Add(
                            "it.customFormFieldInTicket.SelectedCustomFormFieldItemId, it.customFormFieldInTicket.SelectedCustomFormFieldItem.Title AS SelectedCustomFormFieldItemTitle"
                            );

                        // Replaces the base query with one row per ticket and its stored value for
                        // this field, so tickets with no value for the field drop out of the
                        // report. It starts again from query rather than from earlier rows; this
                        // stays consistent because only one custom-field column survives above.
                        queryReportTicketListResult =
                            from tlr in query
                            from cffit in tlr.ticket.CustomFormFieldsData
                            where cffit.CustomFormFieldId == column.CustomFormFieldId
                            select new ReportTicketListResult { ticket = tlr.ticket, customFormFieldInTicket = cffit };
                    }
                }
                else
                {
                    // Key fragments are joined in column order. For example, Service followed by
                    // TicketState yields new (it.ticket.ServiceId, it.ticket.Service.Name AS
                    // ServiceName, it.ticket.TicketState).
                    listGroupBy.Add(ColumnFieldEnum2GroupString[column.ColumnFieldType]);
                }
            }


            // Groups by the anonymous key built from the fragments. The element selector it keeps
            // each whole ReportTicketListResult, so the aggregates below can reach it.ticket and
            // its navigation properties.
            var groupedCall = queryReportTicketListResult.GroupBy("new (" + string.Join(", ", listGroupBy) + ")", "it");

            // The sort runs on the groupings before the final Select. Its expression is therefore
            // parsed against each group (Key and aggregate calls), not against the aliases created
            // below.
            if (!string.IsNullOrEmpty(sorting))
                groupedCall = groupedCall.OrderBy(sorting);

            // listHaving collects the projected members. indexParam numbers the positional @
            // placeholders and listParams holds their values in the same order, so @n always
            // refers to listParams[n].
            var listHaving = new List<string>();
            var indexParam = 0;
            var listParams = new List<dynamic>();
            var lineAdd = "";

            // Walks allColumns in order: key columns read their aliased member from it.Key, and
            // aggregate columns compute over the group's rows. Types with no case below add
            // nothing to the projection.
            foreach (var column in allColumns)
            {
                switch (column.ColumnFieldType)
                {
                    // Sums each ticket's track-time durations in seconds (0 when it has none),
                    // then averages over the group; tickets with 600 and 0 seconds give 300.
                    case ColumnFieldEnum.GroupByAvgTrackTime:
                        listHaving.Add(
                            "Average(iif(it.ticket.TrackTimeRecords.Any() ,it.ticket.TrackTimeRecords.Sum(DurationInSeconds), 0)) AS GroupByAvgTrackTime");
                        break;
                    case ColumnFieldEnum.GroupBySumWatchTime:
                        // Same per-ticket total as above, summed over the group instead of
                        // averaged.
                        listHaving.Add(
                            "Sum(iif(it.ticket.TrackTimeRecords.Any() ,it.ticket.TrackTimeRecords.Sum(DurationInSeconds), 0)) AS GroupBySumWatchTime");
                        break;
                    case ColumnFieldEnum.TicketState:
                        // Each it.Key read assumes the same type was also in groupByColumns, since
                        // Key only has the members added to the GroupBy string there.
                        listHaving.Add("it.Key.TicketState AS TicketState");
                        break;
                    case ColumnFieldEnum.Customer:
                        // The key alias CustomerName is exposed as Customer; the other name-based
                        // key columns map their alias to the column's name in the same way.
                        listHaving.Add("it.Key.CustomerName AS Customer");
                        break;
                    case ColumnFieldEnum.Specialist:
                        listHaving.Add("it.Key.Escalated2ndLineSupportFullName AS Specialist");
                        break;
                    case ColumnFieldEnum.Operator:
                        listHaving.Add("it.Key.SolverFullName AS Operator");
                        break;
                    case ColumnFieldEnum.ReportedBy:
                        listHaving.Add("it.Key.SubmitterFullName AS ReportedBy");
                        break;
                    case ColumnFieldEnum.TicketSource:
                        listHaving.Add("it.Key.TicketSource AS TicketSource");
                        break;
                    case ColumnFieldEnum.Service:
                        listHaving.Add("it.Key.ServiceName AS Service");
                        break;
                    case ColumnFieldEnum.TicketType:
                        listHaving.Add("it.Key.TicketType AS TicketType");
                        break;
                    case ColumnFieldEnum.CustomField:
                        // Key has SelectedCustomFormFieldItemTitle only when a drop-down custom
                        // field was grouped above.
                        listHaving.Add("it.Key.SelectedCustomFormFieldItemTitle AS SelectedCustomFormFieldItemTitle");
                        break;
                    case ColumnFieldEnum.GroupByCount:
                        // Counts all rows in the group; after a custom-field join that is one row
                        // per ticket holding a value for that field.
                        listHaving.Add("Count() AS GroupByCount");
                        break;
                    case ColumnFieldEnum.GroupByCountClose:
                        // Count with a predicate counts the rows where the predicate holds, here
                        // closed tickets. GroupByCountOpen below counts the remaining rows, so the
                        // two always add up to GroupByCount.
                        listHaving.Add("Count(it.ticket.Closed) AS GroupByCountClose");
                        break;
                    case ColumnFieldEnum.GroupByDeadlineWithoutTerm:
                        // Counts tickets that have no deadline.
                        listHaving.Add("Count(it.ticket.DeadlineUTC == null) AS GroupByDeadlineWithoutTerm");
                        break;
                    case ColumnFieldEnum.GroupByDeadlineClose:
                        // Counts tickets with a deadline that were solved after it, or are
                        // unsolved while UtcNow is past it. UtcNow is read when the query runs, so
                        // the same report can change over time without any data changing.
                        listHaving.Add(
                            "Count(it.ticket.DeadlineUTC != null && (it.ticket.MarkedAsSolvedUTC != null && it.ticket.MarkedAsSolvedUTC > it.ticket.DeadlineUTC || it.ticket.MarkedAsSolvedUTC == null && DateTime.UtcNow > it.ticket.DeadlineUTC)) AS GroupByDeadlineClose");
                        break;
                    case ColumnFieldEnum.GroupByDeadlineDiscusses:
                        // Counts unsolved tickets whose deadline is still in the future.
                        listHaving.Add(
                            "Count(it.ticket.DeadlineUTC != null && it.ticket.MarkedAsSolvedUTC == null && DateTime.UtcNow < it.ticket.DeadlineUTC) AS GroupByDeadlineDiscusses");
                        break;
                    case ColumnFieldEnum.GroupByDeadlineOpen:
                        // Counts tickets solved on or before their deadline; equality counts as in
                        // time. A ticket with a deadline falls in at most one of DeadlineClose,
                        // DeadlineDiscusses and DeadlineOpen. An unsolved ticket whose deadline
                        // equals UtcNow exactly falls in none of them.
                        listHaving.Add(
                            "Count(it.ticket.MarkedAsSolvedUTC != null && it.ticket.DeadlineUTC != null && it.ticket.MarkedAsSolvedUTC <= it.ticket.DeadlineUTC) AS GroupByDeadlineOpen");
                        break;
                    case ColumnFieldEnum.GroupByCountOpen:
                        listHaving.Add("Count(!it.ticket.Closed) AS GroupByCountOpen");
                        break;
                    case ColumnFieldEnum.SlaInTimeCount:
                        lineAdd = "Select(it.ticket.TicketSlas.Where(it.SlaId == @" + indexParam + ")) AS SlaInTimeCount" + column.SlaId;
                        // A repeated column for the same SLA has the same alias and is skipped.
                        // Its parameter is then not added twice.
                        if (!listHaving.Any(x => x.EndsWith(" AS SlaInTimeCount" + column.SlaId)))
                        {
                            // The placeholder number, the counter and the parameter list advance
                            // together only when a line is actually added, which keeps @n aligned
                            // with listParams. The alias gets the SLA id appended, for example
                            // SlaInTimeCount7, so several SLAs can appear side by side.
                            listHaving.Add(lineAdd);
                            indexParam++;
                            listParams.Add(column.SlaId);
                        }
                        break;
                    case ColumnFieldEnum.SlaBreachedCount:
                        // Uses the same scheme with its own alias prefix. If an in-time column for
                        // SLA 7 comes first, the two lines use @0 and @1 and the parameters are
                        // [7, 7].
                        lineAdd = "Select(it.ticket.TicketSlas.Where(it.SlaId == @" + indexParam + ")) AS SlaBreachedCount" + column.SlaId;
                        if (!listHaving.Any(x => x.EndsWith(" AS SlaBreachedCount" + column.SlaId)))
                        {
                            listHaving.Add(lineAdd);
                            indexParam++;
                            listParams.Add(column.SlaId);
                        }
                        break;
                }
            }

            // Key is always projected. Distinct drops identical entries, such as two GroupByCount
            // columns, which would otherwise repeat an alias. For TicketState plus a count this
            // yields new (it.Key AS Key, it.Key.TicketState AS TicketState,Count() AS
            // GroupByCount), with the parameters passed as an object array in placeholder order.
            var groupedResult = groupedCall.Select($@"new
                    (
                        it.Key AS Key{(listHaving.Count > 0 ? $", {string.Join(",", listHaving.Distinct())}" : "")} 
                    )", listParams.Cast<object>().ToArray());
            // Returned untyped and unexecuted; the query runs only when the result is enumerated.
            return groupedResult;
        }

        /// <summary>
        /// Merges the edited report into the stored one by column Id: columns present in both are
        /// updated in place, stored columns missing from the edit are deleted, and edit columns
        /// whose Id is not stored are added. Conditions are replaced entirely. This method does not
        /// call SaveChanges.
        /// </summary>
        public void ReportEdit(int id, Report report)
        {
            var reportOriginal = _reportRepository.Get(id);

            reportOriginal.Name = report.Name;
            reportOriginal.ReportType = report.ReportType;
            reportOriginal.UserProviderKey = report.UserProviderKey;
            reportOriginal.ReportGraphType = report.ReportGraphType;
            reportOriginal.LineGraphType = report.LineGraphType;
            reportOriginal.ReportGroupId = report.ReportGroupId;

            // Selects the edit columns whose Id also exists on the stored report; Single then
            // finds that stored column.
            foreach (var reportColumn in report.ReportColumns.Where(y => reportOriginal.ReportColumns.Select(x => x.Id).Intersect(report.ReportColumns.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                var reportColumnOrginal = reportOriginal.ReportColumns.Single(x => x.Id == reportColumn.Id);

                reportColumnOrginal.Index = reportColumn.Index;
                reportColumnOrginal.ColumnFieldType = reportColumn.ColumnFieldType;
                reportColumnOrginal.CustomFieldId = reportColumn.CustomFieldId;
                reportColumnOrginal.CustomFormFieldId = reportColumn.CustomFormFieldId;
                reportColumnOrginal.ShowSum = reportColumn.ShowSum;
                reportColumnOrginal.ShowAvg = reportColumn.ShowAvg;
                reportColumnOrginal.ShowCount = reportColumn.ShowCount;
                reportColumnOrginal.Sort = reportColumn.Sort;
                reportColumnOrginal.SortDesc = reportColumn.SortDesc;
                reportColumnOrginal.SlaId = reportColumn.SlaId;
                reportColumnOrginal.PriorityId = reportColumn.PriorityId;
            }

            // The Ids are computed before new columns are attached below, so only stored columns
            // absent from the edit are deleted. For example, stored {1,2,3} and edit {2,3,0}
            // delete column 1.
            var resultReportColumnToDelete = reportOriginal.ReportColumns.Select(x => x.Id).Except(report.ReportColumns.Select(x => x.Id)).ToList();
            foreach (var reportColumnIdToDelete in resultReportColumnToDelete)
            {
                _reportColumnRepository.Delete(reportColumnIdToDelete);
            }

            // Adds the edit columns whose Id is not among the stored ones; with stored {1,2,3} and
            // edit {2,3,0}, the column with Id 0 is added.
            foreach (var reportColumn in report.ReportColumns.Where(y => report.ReportColumns.Select(x => x.Id).Except(reportOriginal.ReportColumns.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                reportOriginal.ReportColumns.Add(reportColumn);
            }

            // ToList snapshots the stored conditions first, so the loop does not enumerate a
            // collection the deletes may change. The deletions happen before the incoming
            // conditions are attached, so those are never among the deleted.
            foreach (var reportConditionToDelete in reportOriginal.ReportConditions.ToList())
            {
                _reportConditionRepository.Delete(reportConditionToDelete.Id);
            }

            foreach (var reportCondition in report.ReportConditions)
            {
                reportOriginal.ReportConditions.Add(reportCondition);
            }
        }

        /// <summary>
        /// Builds two charts for tickets submitted by one user: counts per state and type with a
        /// Total row, and a pie chart of that user's open tickets with a deadline, grouped by
        /// urgency.
        /// </summary>
        public DesktopEndUserChartsResult DesktopEndUserCharts(string submitterKey)
        {
            var DesktopMySubmittedTicketsChart = (from g in
                                                      (from t in _ticketRepository.Query().Where(t => t.SubmitterKey == submitterKey)
                                                       group t by new { t.Closed, Unassigned = t.SolverKey == null } into g
                                                       orderby !g.Key.Unassigned, g.Key.Closed
                                                       select g)
                                                  select new CategoryTicketsIntegerChartItem
                                                  {
                                                      // Groups by the closed flag and by whether a solver
                                                      // is set. Ordering on !Unassigned and then Closed
                                                      // yields Unassigned, Closed (unassigned),
                                                      // InProgress, Closed (assigned). Closed tickets can
                                                      // therefore form two rows that are both labelled
                                                      // Closed.
                                                      category =
                                                          g.Key.Unassigned && !g.Key.Closed
                                                              ? Localization.Unassigned
                                                              : !g.Key.Unassigned && !g.Key.Closed
                                                                  ? Localization.InProgress
                                                                  : g.Key.Closed
                                                                      ? Localization.Closed
                                                                      : "unknown",
                                                      endUserTickets =
                                                      g.Count(x => x.TicketType == TicketTypeEnum.EndUserTicket),
                                                      incidents =
                                                      g.Count(x => x.TicketType == TicketTypeEnum.Incident),
                                                      serviceRequests =
                                                      g.Count(x => x.TicketType == TicketTypeEnum.ServiceRequest),
                                                      problems = g.Count(x => x.TicketType == TicketTypeEnum.Problem)
                                                  }).ToList();

            // Total sums each ticket type over the rows and is appended last. With no tickets the
            // list holds only a Total row of zeros.
            var DesktopMySubmittedTicketsChartResult = new CategoryTicketsIntegerChartItem
            {
                category = Localization.Total,
                endUserTickets = DesktopMySubmittedTicketsChart.Sum(x => x.endUserTickets),
                incidents = DesktopMySubmittedTicketsChart.Sum(x => x.incidents),
                serviceRequests = DesktopMySubmittedTicketsChart.Sum(x => x.serviceRequests),
                problems = DesktopMySubmittedTicketsChart.Sum(x => x.problems)
            };
            DesktopMySubmittedTicketsChart.Add(DesktopMySubmittedTicketsChartResult);

            // Bucket upper bounds: minus one tick catches overdue deadlines, and 24 hours catches
            // those due within a day. A later deadline matches neither bound and gets the default
            // zero TimeSpan.
            var ranges = new[]
            {
                new TimeSpan(-1),
                new TimeSpan(24, 0, 0)
            };
            //Colors: 
            //Delayed "#B4754B"
            //DelayDuring24h "#CFB051"
            //OnTime "#75B44B"

            var desktopEndUserChartsResult = new DesktopEndUserChartsResult();
            desktopEndUserChartsResult.DesktopMySubmittedTicketsChart = DesktopMySubmittedTicketsChart;

            // Only tickets with a deadline that are neither marked solved nor closed are bucketed.
            var art = _ticketRepository.Query().Where(t => t.SubmitterKey == submitterKey && t.DeadlineUTC != null && t.MarkedAsSolvedUTC == null && !t.Closed);

            // DiffMinutes gives minutes from now until the deadline, negative when overdue. ToList
            // ends the database query, so the grouping on ranges runs in memory. Each value goes
            // to the first bound above it: -30 lands under -1 tick (Delayed), 0 or 600 under 24 h
            // (DelayDuring24h), and 2000 under none (OnTime, key zero). Ordering by key gives
            // Delayed, OnTime, DelayDuring24h, and empty buckets are omitted.
            desktopEndUserChartsResult.DesktopMyReportedDeadlinesChart = (from tt in (from t in art
                                                                                      select new { aa = DbFunctions.DiffMinutes(DateTime.UtcNow, t.DeadlineUTC.Value) }).ToList()
                                                                          group tt by ranges.FirstOrDefault(x => x > new TimeSpan(0, 0, tt.aa.Value, 0, 0)) into g
                                                                          orderby g.Key
                                                                          select new PieChartItem
                                                                          {
                                                                              // Label and colour are chosen by comparing the key
                                                                              // with the same ranges array, so the zero default
                                                                              // falls through to OnTime and its colour.
                                                                              label = g.Key == ranges[0] ? Localization.Delayed
                                                                                  : g.Key == ranges[1] ? Localization.DelayDuring24h
                                                                                  : Localization.OnTime,
                                                                              value = g.Count(),
                                                                              color = g.Key == ranges[0] ? "#B4754B"
                                                                                  : g.Key == ranges[1] ? "#CFB051"
                                                                                  : "#75B44B"
                                                                          }).ToList();

            return desktopEndUserChartsResult;
        }


        /// <summary>
        /// Compares the operator's tickets from the last month, meaning tickets still open or
        /// closed within it, with the average per other solver over the same window.
        /// </summary>
        public DesktopOperatorChartsResult DesktopOperatorCharts(string operatorKey)
        {
            // Computed once so both queries share the same cutoff.
            var monthAgoUTC = DateTime.UtcNow.AddMonths(-1);

            //Data for ticket amounts by type 
            //ticket amount, avg in last 30 days
            var DesktopMySolvedTicketsChart = (from t in _ticketRepository.Query().Where(t => (t.SolverKey == operatorKey || t.Escalated2ndLineSupportKey == operatorKey) && (t.ClosedUTC == null || t.ClosedUTC > monthAgoUTC))
                                               group t by 1 into g
                                               orderby g.Key
                                               select new CategoryTicketsDoubleChartItem
                                               {
                                                   // Grouping by a constant puts all matching tickets
                                                   // where the operator is solver or second line into
                                                   // one group, giving a single Mine row. With no such
                                                   // tickets there is no row.
                                                   category = Localization.Mine,
                                                   endUserTickets =
                                                   g.Count(x => x.TicketType == TicketTypeEnum.EndUserTicket),
                                                   incidents =
                                                   g.Count(x => x.TicketType == TicketTypeEnum.Incident),
                                                   serviceRequests =
                                                   g.Count(x => x.TicketType == TicketTypeEnum.ServiceRequest),
                                                   problems = g.Count(x => x.TicketType == TicketTypeEnum.Problem)
                                               }).Union(
               from tt in (from t in _ticketRepository.Query().Where(t => t.SolverKey != null && t.SolverKey != operatorKey && (t.Escalated2ndLineSupportKey == null || t.Escalated2ndLineSupportKey != operatorKey) && (t.ClosedUTC == null || t.ClosedUTC > monthAgoUTC))
                           group t by t.SolverKey into g
                           orderby g.Key
                           select new
                           {
                               // Other solvers' tickets are those whose solver is set and is not
                               // this operator, excluding any where this operator is second line.
                               // Each solver's counts per type form one row here.
                               category = g.Key,
                               endUserTickets =
                               g.Count(x => x.TicketType == TicketTypeEnum.EndUserTicket),
                               incidents =
                               g.Count(x => x.TicketType == TicketTypeEnum.Incident),
                               serviceRequests =
                               g.Count(x => x.TicketType == TicketTypeEnum.ServiceRequest),
                               problems = g.Count(x => x.TicketType == TicketTypeEnum.Problem)
                           })
               group tt by 1 into gg
               select new CategoryTicketsDoubleChartItem
               {
                   // The per-solver rows are grouped by a constant again and averaged, so solvers
                   // with 4 and 2 incidents give 3.0. Only solvers with at least one ticket in the
                   // window count toward the average. Union joins this row to the Mine row in a
                   // single query.
                   category = Localization.OthersOnAverage,
                   endUserTickets =
                   gg.Average(x => (double)x.endUserTickets),
                   incidents =
                   gg.Average(x => (double)x.incidents),
                   serviceRequests =
                   gg.Average(x => (double)x.serviceRequests),
                   problems =
                   gg.Average(x => (double)x.problems)
               });

            // Same bucket bounds as in DesktopEndUserCharts.
            var ranges = new[]
            {
                new TimeSpan(-1),
                new TimeSpan(24, 0, 0)
            };

            var desktopOperatorChartsResult = new DesktopOperatorChartsResult();
            // ToList runs the union; the result can hold zero, one or two rows.
            desktopOperatorChartsResult.DesktopMySolvedTicketsChart = DesktopMySolvedTicketsChart.ToList();

            //Colors: 
            //Delayed "#B4754B"
            //DelayDuring24h "#CFB051"
            //OnTime "#75B44B"

            //all not solved and not closed
            desktopOperatorChartsResult.DesktopMySolvedTicketsDeadlinesChart = (from tt in (from t in _ticketRepository.Query().Where(t => (t.SolverKey == operatorKey || t.Escalated2ndLineSupportKey == operatorKey) && t.DeadlineUTC != null && t.MarkedAsSolvedUTC == null && !t.Closed)
                                                                                            select new
                                                                                            {
                                                                                                // Same bucketing as the end-user deadline chart,
                                                                                                // over unsolved open tickets with a deadline where
                                                                                                // the operator is solver or second line.
                                                                                                aa = DbFunctions
                                                                                                    .DiffMinutes(
                                                                                                        DateTime
                                                                                                            .UtcNow,
                                                                                                        t.DeadlineUTC
                                                                                                            .Value)
                                                                                            }).ToList()
                                                                                group tt by ranges.FirstOrDefault(x => x > new TimeSpan(0, 0, tt.aa.Value, 0, 0)) into g
                                                                                orderby g.Key
                                                                                select new PieChartItem
                                                                                {
                                                                                    label = g.Key == ranges[0]
                                                                                        ? Localization.Delayed
                                                                                        : g.Key == ranges[1]
                                                                                            ? Localization.DelayDuring24h
                                                                                            : Localization.OnTime,
                                                                                    value = g.Count(),
                                                                                    color = g.Key == ranges[0]
                                                                                        ? "#B4754B"
                                                                                        : g.Key == ranges[1]
                                                                                            ? "#CFB051"
                                                                                            : "#75B44B"
                                                                                }).ToList();


            return desktopOperatorChartsResult;
        }

        /// <summary>
        /// Counts every ticket by closed flag, by whether a solver is set, and by type. Only
        /// combinations that occur appear, each with its count.
        /// </summary>
        public DesktopNumbersResult DesktopNumbersOperator()
        {
            //group by Closed Unassigned
            var counts = (from g in _ticketRepository.Query()
                                                    .GroupBy(t => new { t.Closed, Unassigned = t.SolverKey == null, t.TicketType })
                          select new DesktopNumbersItem
                          {
                              Closed = g.Key.Closed,
                              Unassigned = g.Key.Unassigned,
                              TicketType = g.Key.TicketType,
                              Count = g.Count()
                          }).ToList();

            var ddresult = new DesktopNumbersResult();
            ddresult.DesktopNumbers = counts;
            return ddresult;
        }

        /// <summary>
        /// Same counts as DesktopNumbersOperator, restricted to tickets submitted by the given
        /// user.
        /// </summary>
        public DesktopNumbersResult DesktopNumbersEndUser(string userProviderKey)
        {
            //submit tickets
            //group by Closed Unassigned
            var counts = (from g in _ticketRepository.Query().Where(t => t.SubmitterKey == userProviderKey)
                        .GroupBy(t => new { t.Closed, Unassigned = t.SolverKey == null, t.TicketType })
                          select new DesktopNumbersItem
                          {
                              Closed = g.Key.Closed,
                              Unassigned = g.Key.Unassigned,
                              TicketType = g.Key.TicketType,
                              Count = g.Count()
                          }).ToList();

            var ddresult = new DesktopNumbersResult();
            ddresult.DesktopNumbers = counts;
            return ddresult;
        }

        #region ReportGroup

        /// <summary>
        /// New groups go last: Index is one above the current maximum, or 0 when there are no
        /// groups, because a null maximum becomes -1. With indices 0 to 4 the new group gets 5.
        /// </summary>
        public void InsertReportGroup(string name)
        {
            _reportGroupRepository.Insert(new ReportGroup { Name = name, Index = (_reportGroupRepository.Query().Max(mx => (int?)mx.Index) ?? -1) + 1 });
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Renames the group only; its position is unchanged.
        /// </summary>
        public void UpdateReportGroup(int id, string name)
        {
            var reportGroup = _reportGroupRepository.Get(id);
            reportGroup.Name = name;
            _reportGroupRepository.Update(reportGroup);
            _unitOfWork.SaveChanges();
        }

        public List<ReportGroup> ReportGroups()
        {
            // Groups are returned in display order by Index.
            return _reportGroupRepository.Query().OrderBy(or => or.Index).ToList();
        }

        /// <summary>
        /// Moves a group to newPosition by shifting every group whose Index lies between the old
        /// and new positions one step, then writing the new index on the moved group. Moving index
        /// 3 to 1 in 0..3 shifts 1,2,3 to 2,3,4 and sets the moved group to 1. Moving 1 to 3 shifts
        /// 1,2,3 to 0,1,2 and sets the moved group to 3.
        /// </summary>
        public void ChangeReportGroupPosition(int id, int newPosition)
        {

            var reportGroup = _reportGroupRepository.Get(id);
            int oldPosition = reportGroup.Index;

            var reportGroups = _reportGroupRepository.GetAll();

            // greater means moving to a lower index, so the groups in between move up. The moved
            // group lies inside the range too, but its index is overwritten at the end.
            bool greater = oldPosition - newPosition > 0;
            int min = Math.Min(oldPosition, newPosition);
            int max = Math.Max(oldPosition, newPosition);

            foreach (var item in reportGroups)
            {
                if (item.Index >= min && item.Index <= max)
                {
                    if (greater)
                        item.Index++;
                    else
                        item.Index--;
                }

            }

            reportGroup.Index = newPosition;

            // The shifted indices are set on the entities returned by GetAll; only the moved group
            // is passed to Update before SaveChanges.
            _reportGroupRepository.Update(reportGroup);
            _unitOfWork.SaveChanges();
        }

        public void DeleteReportGroup(int id)
        {
            // The indices of the remaining groups are not renumbered here.
            _reportGroupRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public ReportGroup GetReportGroup(int id)
        {
            return _reportGroupRepository.Get(id);
        }

        #endregion

        /// <summary>
        /// Returns one row per tracked time entry on tickets, taken from ticket track-time records,
        /// task track-time records, or both, depending on source. The optional lists filter by
        /// users, services, customers and ticket types, and the optional window [fromUtc, toUtc)
        /// limits the entries.
        /// </summary>
        public List<WorkSheetForTicketResult> WorkSheetForTicket(string userProviderKey, WorkSheetSourceEnum source, DateTime? fromUtc, DateTime? toUtc, List<string> userProviderKeys
            , List<int?> serviceId, List<int?> customerId, List<TicketTypeEnum> ticketTypes)
        {
            // The user is looked up only for its TimeZone, which converts each row's date.
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Both sources keep only entries tied to a ticket. Tasks must also have at least one
            // track-time record, since their rows come from those records.
            var queryTrackTimeRecords = _trackTimeRecordRepository.Query().Where(wh => wh.TicketId.HasValue);
            var queryTasks = _taskService.QueryTasks().Where(wh => wh.TicketId.HasValue && wh.TaskTrackTimeRecords.Any());

            // Each filter applies only for a non-null, non-empty list; an empty list means no
            // restriction, not no rows.
            if (userProviderKeys != null && userProviderKeys.Count > 0)
            {
                queryTrackTimeRecords = queryTrackTimeRecords.Where(us => userProviderKeys.Contains(us.AssignedToUserProviderKey));
                // A task belongs to its assignee, or to its creator when it is unassigned.
                queryTasks = queryTasks.Where(wh => userProviderKeys.Contains(wh.AssignedTo ?? wh.UserProviderKey));
            }

            if (serviceId != null && serviceId.Count > 0)
            {
                queryTrackTimeRecords = queryTrackTimeRecords.Where(ttr => serviceId.Contains(ttr.Ticket.ServiceId));
                queryTasks = queryTasks.Where(wh => serviceId.Contains(wh.Ticket.ServiceId));
            }

            if (customerId != null && customerId.Count > 0)
            {
                queryTrackTimeRecords = queryTrackTimeRecords.Where(ttr => customerId.Contains(ttr.Ticket.CustomerId));
                queryTasks = queryTasks.Where(wh => customerId.Contains(wh.Ticket.CustomerId));
            }

            if (ticketTypes != null && ticketTypes.Count > 0)
            {
                queryTrackTimeRecords = queryTrackTimeRecords.Where(ttr => ticketTypes.Contains(ttr.Ticket.TicketType));
                queryTasks = queryTasks.Where(wh => ticketTypes.Contains(wh.Ticket.TicketType));
            }

            // Both lists start empty, so a source that is not selected contributes nothing.
            var listTrackTimeRecords = new List<TrackTimeRecord>();
            var listTrackTimeRecordsUntil = new List<TrackTimeRecord>();
            var listTasks = new List<Task>();

            if (source == WorkSheetSourceEnum.TicketsAndTicketTasks || source == WorkSheetSourceEnum.Tickets)
            {
                // The window applies only when both bounds are set; with either bound missing, all
                // records are taken.
                if (fromUtc.HasValue && toUtc.HasValue)
                {
                    // Records without From/Until times are selected by CreatedUTC, with an
                    // inclusive start and an exclusive end.
                    listTrackTimeRecords = queryTrackTimeRecords.Where(ttr => ttr.CreatedUTC >= fromUtc
                        && ttr.CreatedUTC < toUtc && ttr.FromUtc == null && ttr.UntilUtc == null).ToList();

                    // Takes interval records that overlap the window at all. For a window of
                    // 08:00–12:00 this takes 07:00–09:30 but not 12:00–13:00.
                    listTrackTimeRecordsUntil = queryTrackTimeRecords.Where(x => x.FromUtc < x.UntilUtc && x.FromUtc < toUtc && x.UntilUtc > fromUtc)
                        .ToList();

                    foreach (var ttr in listTrackTimeRecordsUntil)
                    {
                        long durationInSeconds;

                        // Clips the interval to the window: 07:00–09:30 gives 09:30−08:00 = 5400
                        // s, and 11:00–13:00 gives 12:00−11:00 = 3600 s. A record fully inside the
                        // window keeps its stored DurationInSeconds.
                        if (ttr.FromUtc.Value < fromUtc.Value)
                        {
                            durationInSeconds = (long)((ttr.UntilUtc.Value > toUtc.Value ? toUtc.Value : ttr.UntilUtc.Value) - fromUtc.Value).TotalSeconds;
                        }
                        else if (ttr.UntilUtc.Value > toUtc.Value)
                        {
                            durationInSeconds = (long)(toUtc.Value - ttr.FromUtc.Value).TotalSeconds;
                        }
                        else
                        {
                            durationInSeconds = ttr.DurationInSeconds.Value;
                        }

                        // The clipped copy exists only in this list. It sets CreatedUTC to the
                        // clipped start and leaves FromUtc empty, so the row date below falls back
                        // to that start.
                        var newTrackTimeRecord = new TrackTimeRecord
                        {
                            CreatedUTC = ttr.FromUtc.Value > fromUtc.Value ? ttr.FromUtc.Value : fromUtc.Value,
                            DurationInSeconds = durationInSeconds,
                            Ticket = ttr.Ticket,
                            TicketId = ttr.TicketId,
                            AssignedToUserFullName = ttr.AssignedToUserFullName,
                            AssignedToUserProviderKey = ttr.AssignedToUserProviderKey,
                            Description = ttr.Description
                        };

                        listTrackTimeRecords.Add(newTrackTimeRecord);
                    }
                }
                else
                {
                    // Without a window, all plain records and all records with a valid interval
                    // are taken. Records with only one of FromUtc/UntilUtc set, or with FromUtc
                    // not before UntilUtc, fall in neither list.
                    listTrackTimeRecords = queryTrackTimeRecords.Where(x => x.FromUtc == null && x.UntilUtc == null).ToList();

                    listTrackTimeRecordsUntil = queryTrackTimeRecords.Where(x => x.FromUtc != null && x.UntilUtc != null && x.FromUtc < x.UntilUtc).ToList();

                    foreach (var ttr in listTrackTimeRecordsUntil)
                    {
                        // These copies keep the full stored duration and use FromUtc as their
                        // date.
                        var newTrackTimeRecord = new TrackTimeRecord
                        {
                            CreatedUTC = ttr.FromUtc.Value,
                            DurationInSeconds = ttr.DurationInSeconds,
                            Ticket = ttr.Ticket,
                            TicketId = ttr.TicketId,
                            AssignedToUserFullName = ttr.AssignedToUserFullName,
                            AssignedToUserProviderKey = ttr.AssignedToUserProviderKey,
                            Description = ttr.Description
                        };

                        listTrackTimeRecords.Add(newTrackTimeRecord);
                    }
                }
            }

            if (source == WorkSheetSourceEnum.TicketsAndTicketTasks || source == WorkSheetSourceEnum.TicketTasks)
            {
                if (fromUtc.HasValue && toUtc.HasValue)
                {
                    // Tasks fall in the window by StartDateUtc when it is set, otherwise by
                    // CreatedUtc. All of their track-time records are then included whole, without
                    // clipping.
                    queryTasks = queryTasks.Where(wh => wh.StartDateUtc.HasValue
                                                        ? wh.StartDateUtc >= fromUtc.Value && wh.StartDateUtc < toUtc.Value
                                                        :wh.CreatedUtc >= fromUtc.Value && wh.CreatedUtc < toUtc.Value);
                }

                listTasks = queryTasks.ToList();
            }

            // Record rows take the assignee or else the creator, and use placeholder names when
            // the ticket has no service, no parent folder or no customer. The date is FromUtc or
            // else CreatedUTC, converted into the user's time zone.
            var results = listTrackTimeRecords.Select(sl => new WorkSheetForTicketResult
            {
                UserFullName = sl.AssignedToUserFullName ?? sl.CreatedByUserFullName,
                UserProviderKey = sl.AssignedToUserProviderKey ?? sl.CreatedByUserProviderKey,
                TicketType = sl.Ticket.TicketType,
                ServiceId = sl.Ticket.ServiceId,
                ServiceName = sl.Ticket.ServiceId.HasValue ? sl.Ticket.Service.Name : Localization.WithoutService,
                FolderName = sl.Ticket.ServiceId.HasValue ? (sl.Ticket.Service.ParentId.HasValue ? sl.Ticket.Service.Parent.Name : Localization.WithoutFolder) : Localization.WithoutFolder,
                CustomerId = sl.Ticket.CustomerId,
                CustomerName = sl.Ticket.CustomerId.HasValue ? sl.Ticket.Customer.Name : Localization.WithoutCustomer,
                Subject = sl.Ticket.Subject,
                DurationInSeconds = sl.DurationInSeconds.Value,
                TicketId = sl.Ticket.Id,
                TicketTypeIdREF = sl.Ticket.TicketTypeIdREF,
                TrackTimeDate = TimeZoneInfo.ConvertTimeFromUtc(sl.FromUtc ?? sl.CreatedUTC, user.TimeZone),
                TrackTimeDescription = sl.Description
            }).ToList();

            // Task rows flatten each selected task's track-time records. Their date is the task's
            // start or creation time, so all records of one task share one date, and each row
            // keeps a reference to its Task.
            results.AddRange(listTasks.SelectMany(sl => sl.TaskTrackTimeRecords).Select(sl => new WorkSheetForTicketResult
            {
                UserFullName = sl.Task.AssignedToFullName ?? sl.Task.UserFullName,
                UserProviderKey = sl.Task.AssignedTo ?? sl.Task.UserProviderKey,
                CustomerId = sl.Task.Ticket.CustomerId,
                CustomerName = sl.Task.Ticket.CustomerId.HasValue ? sl.Task.Ticket.Customer.Name : Localization.WithoutCustomer,
                FolderName = sl.Task.Ticket.ServiceId.HasValue ? (sl.Task.Ticket.Service.ParentId.HasValue ? sl.Task.Ticket.Service.Parent.Name : Localization.WithoutFolder) : Localization.WithoutFolder,
                DurationInSeconds = sl.DurationInSeconds,
                ServiceId = sl.Task.Ticket.ServiceId,
                ServiceName = sl.Task.Ticket.ServiceId.HasValue ? sl.Task.Ticket.Service.Name : Localization.WithoutService,
                Subject = sl.Task.Ticket.Subject,
                TicketId = sl.Task.TicketId.Value,
                TicketType = sl.Task.Ticket.TicketType,
                TicketTypeIdREF = sl.Task.Ticket.TicketTypeIdREF,
                TrackTimeDate = TimeZoneInfo.ConvertTimeFromUtc(sl.Task.StartDateUtc ?? sl.Task.CreatedUtc, user.TimeZone),
                TrackTimeDescription = sl.Description,
                Task = sl.Task
            }).ToList());

            // Ticket record rows come first, then task rows; no sorting is applied.
            return results;
        }

        /// <summary>
        /// Creates a new report with the same settings and new copies of every column and
        /// condition. Its name is the original name followed by the localized copy word in
        /// parentheses, with no space before them.
        /// </summary>
        public int CopyReport(int id)
        {
            Report originalReport = _reportRepository.Get(id);

            Report report = new Report();

            report.LineGraphType = originalReport.LineGraphType;
            report.Name = originalReport.Name + "(" + Localization.Copy + ")";
            report.UserProviderKey = originalReport.UserProviderKey;
            report.ReportType = originalReport.ReportType;
            report.ReportGroupId = originalReport.ReportGroupId;
            report.ReportGraphType = originalReport.ReportGraphType;
            // Building new column and condition objects, rather than reusing the original ones,
            // leaves the original report's collections untouched.
            report.ReportColumns = originalReport.ReportColumns.Select(sl => new ReportColumn
            {
                ColumnFieldType = sl.ColumnFieldType,
                ColumnFieldTypeValue = sl.ColumnFieldTypeValue,
                CustomFieldId = sl.CustomFieldId,
                CustomFormFieldId = sl.CustomFormFieldId,
                Index = sl.Index,
                PriorityId = sl.PriorityId,
                ShowAvg = sl.ShowAvg,
                ShowCount = sl.ShowCount,
                ShowSum = sl.ShowSum,
                SlaId = sl.SlaId,
                Sort = sl.Sort,
                SortDesc = sl.SortDesc
            }).ToList();
            report.ReportConditions = originalReport.ReportConditions.Select(sl => new ReportCondition
            {
                CustomFieldId = sl.CustomFieldId,
                CustomFormFieldId = sl.CustomFormFieldId,
                CategoryId = sl.CategoryId,
                PortalId = sl.PortalId,
                Field = sl.Field,
                Index = sl.Index,
                IsAND = sl.IsAND,
                Operator = sl.Operator,
                PriorityId = sl.PriorityId,
                SlaId = sl.SlaId,
                ValueBoolean = sl.ValueBoolean,
                ValueDateTime = sl.ValueDateTime,
                ValueDecimal = sl.ValueDecimal,
                ValueInt = sl.ValueInt,
                ValueLong = sl.ValueLong,
                ValueSpecial = sl.ValueSpecial,
                ValueString = sl.ValueString
            }).ToList();

            _reportRepository.Insert(report);
            // SaveChanges runs before report.Id is read, so the key assigned on insert is the one
            // returned.
            _unitOfWork.SaveChanges();

            return report.Id;
        }
    }
}
