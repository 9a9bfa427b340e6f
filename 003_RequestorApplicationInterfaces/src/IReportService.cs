/*
 * Declares report and report-group management, dashboard chart and number data for operators and
 * end users, and a worksheet query over tickets.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IReportService
    {
        void ReportAdd(Report report);
        List<Report> GetReports();
        int GetReportsCount();
        void DeleteReport(int id);
        Report GetReport(int id);
        void ReportEdit(int id, Report report);
        /// <summary>
        /// Takes a ticket query and returns a non-generic IQueryable, so the result's element type
        /// is not fixed at compile time; the column lists and sorting string shape the grouping.
        /// </summary>
        IQueryable GroupReport(IQueryable<TicketListResult> query, List<ReportColumn> columns, string sorting, List<ReportColumn> onlyAggregationFunction);
        int CountReportColumnsWithOutAgreagationFunction(List<ReportColumn> columns);
        /// <summary>
        /// Splits a column list into columns without and with an aggregation function; the second
        /// helper's result type matches GroupReport's onlyAggregationFunction parameter.
        /// </summary>
        List<ReportColumn> WhereReportColumnsWithoutAggregationFunction(List<ReportColumn> columns);
        List<ReportColumn> WhereReportColumnsOnlyAggregationFunction(List<ReportColumn> columns);
        DesktopEndUserChartsResult DesktopEndUserCharts(string submitterKey);
        DesktopOperatorChartsResult DesktopOperatorCharts(string operatorKey);
        DesktopNumbersResult DesktopNumbersOperator();
        DesktopNumbersResult DesktopNumbersEndUser(string userProviderKey);
        void InsertReportGroup(string name);
        void UpdateReportGroup(int id, string name);
        List<ReportGroup> ReportGroups();
        /// <summary>
        /// Moves a group to an explicit position, rather than one step up or down.
        /// </summary>
        void ChangeReportGroupPosition(int id, int newPosition);
        void DeleteReportGroup(int id);
        ReportGroup GetReportGroup(int id);
        /// <summary>
        /// fromUtc and toUtc are nullable DateTimes; serviceId and customerId are lists of nullable
        /// ints.
        /// </summary>
        List<WorkSheetForTicketResult> WorkSheetForTicket(string userProviderKey, WorkSheetSourceEnum source, DateTime? fromUtc, DateTime? toUtc, List<string> userProviderKeys, List<int?> serviceId, List<int?> customerId, List<TicketTypeEnum> ticketTypes);
        /// <summary>
        /// Returns an int, unlike ReportAdd, which returns nothing.
        /// </summary>
        int CopyReport(int id);
    }
}
