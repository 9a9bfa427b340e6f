/*
 * Declares the result values for incident statistics, each pairing totals with chart item lists,
 * and an NPS category enum. The results are structs, so a default instance has zero totals and
 * null lists.
 */
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    /// <summary>
    /// Holds two totals and two charts, matched by their number suffixes 1 and 2.
    /// </summary>
    public struct OperatorsAndTicketsResult
    {
        public int TotalTickets1;

        public int TotalTickets2;

        public List<CategoryTicketsIntegerChartItem> OperatorsAndTicketsChart1;

        public List<CategoryTicketsIntegerChartItem> OperatorsAndTicketsChart2;
    }

    /// <summary>
    /// Splits the incidents handled within SLA from those that were not, with a chart per operator.
    /// </summary>
    public struct OperatorsSlaResult
    {
        public int TotalIncidentsHandledWithinSLA;

        public int TotalIncidentsNotHandledWithinSLA;

        public List<CategoryOperatorsSlaChartItem> OperatorsSlaChart;
    }

    /// <summary>
    /// Holds two SLA charts, one by priority and one by customer.
    /// </summary>
    public struct IncidentsSlaResult
    {
        public int TotalIncidents;

        public int TotalIncidentsAfterDeadline;

        public List<SlaPriorityChartItem> IncidentsSlaPrioritiesChart;

        public List<SlaCustomerChartItem> IncidentsSlaCustomersChart;
    }

    public struct IncidentsTimeLineResult
    {
        public int TotalIncidents;

        public List<TimelineChartItem> IncidentsTimelineChart;
    }

    public struct IncidentsEscalationsResult
    {
        public int TotalIncidents;

        /// <summary>
        /// The field is spelled TotalIncidentsEscalatated.
        /// </summary>
        public int TotalIncidentsEscalatated;
    }

    public struct IncidentsServicesResult
    {
        public int TotalIncidents;

        public List<PieChartItem> IncidentsServicesChart;
    }

    public struct IncidentsCustomersResult
    {
        public int TotalIncidents;

        public int TotalIncidentsCustomers;

        public List<PieChartItem> IncidentsCustomersChart;
    }

    /// <summary>
    /// The members start at 1, so default(NpsType), which is 0, matches none of them.
    /// </summary>
    public enum NpsType
    {
        Promotes = 1,

        Passives = 2,

        Detractors = 3,
    }
}
