/*
 * Result shapes for desktop counters and charts. Counter rows are keyed by the closed flag, the
 * unassigned flag and the ticket type, and the extension below picks one row without a null check.
 */
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    public struct DesktopNumbersResult
    {
        public System.Collections.Generic.List<DesktopNumbersItem> DesktopNumbers;
    }

    public class DesktopNumbersItem
    {
        public bool Closed;
        public bool Unassigned;
        public TicketTypeEnum TicketType;
        public int Count;
    }

    public static class DesktopNumbersItemExtensionMethod
    {
        /// <summary>
        /// Calls LINQ's SingleOrDefault, so several matches still throw, but no match gives a new
        /// item with Count 0 instead of null. Because it is non-generic, C# picks it over the LINQ
        /// method when both are in scope.
        /// </summary>
        public static DesktopNumbersItem SingleOrDefault(this System.Collections.Generic.IEnumerable<DesktopNumbersItem> source, System.Func<DesktopNumbersItem, bool> predicate)
        {
            var result = System.Linq.Enumerable.SingleOrDefault(source, predicate);

            return result ?? new DesktopNumbersItem();
        }
    }

    public struct DesktopOperatorChartsResult
    {
        public System.Collections.Generic.List<CategoryTicketsDoubleChartItem>  DesktopMySolvedTicketsChart;
        public System.Collections.Generic.List<PieChartItem> DesktopMySolvedTicketsDeadlinesChart;
    }

    public struct DesktopEndUserChartsResult
    {
        public System.Collections.Generic.List<CategoryTicketsIntegerChartItem>  DesktopMySubmittedTicketsChart;
        public System.Collections.Generic.List<PieChartItem> DesktopMyReportedDeadlinesChart;
    }
}
