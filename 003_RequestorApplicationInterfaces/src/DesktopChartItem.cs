/*
 * Plain data shapes for desktop charts, where each class is one point or slice with lowercase
 * property names and only numbers, strings or a date.
 */
using System;

namespace Requestor.Application.Interfaces
{
    public class PieChartItem
    {
        public string label { get; set; }
        public int value { get; set; }
        public string color { get; set; }
    }

    public class TimelineChartItem
    {
        public DateTime date { get; set; }
        public int value { get; set; }
    }

    /// <summary>
    /// Counts tickets before and after deadline, grouped by priority number here and by customer
    /// name in the next class.
    /// </summary>
    public class SlaPriorityChartItem
    {
        public int priority { get; set; }
        public int beforeDeadline { get; set; }
        public int afterDeadline { get; set; }
    }

    public class SlaCustomerChartItem
    {
        public string customerName { get; set; }
        public int beforeDeadline { get; set; }
        public int afterDeadline { get; set; }
    }

    /// <summary>
    /// Same category breakdown as the integer version below, but with double values so fractional
    /// amounts fit; DesktopOperatorChartsResult uses this one.
    /// </summary>
    public class CategoryTicketsDoubleChartItem
    {
        public string category { get; set; }
        public double endUserTickets { get; set; }
        public double incidents { get; set; }
        public double serviceRequests { get; set; }
        public double problems { get; set; }
    }

    public class CategoryTicketsIntegerChartItem
    {
        public string category { get; set; }
        public int endUserTickets { get; set; }
        public int incidents { get; set; }
        public int serviceRequests { get; set; }
        public int problems { get; set; }
    }

    /// <summary>
    /// Splits a category's tickets four ways: before or after deadline, each with and without
    /// escalation.
    /// </summary>
    public class CategoryOperatorsSlaChartItem
    {
        public string category { get; set; }
        public int beforeDeadlineNotEscalated { get; set; }
        public int afterDeadlineNotEscalated { get; set; }
        public int beforeDeadlineEscalated { get; set; }
        public int afterDeadlineEscalated { get; set; }
    }
}
