using System;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Grouping key of a dashboard tickets-by-source chart bucket: one local day and one ticket source.
    /// Built inside the database query, so it holds only settable members and the computed
    /// start of the bucket.
    /// </summary>
    public class YearAndMonthAndDaySourceKey
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public TicketSourceEnum Source { get; set; }

        /// <summary>
        /// Local start of the bucket, for placing it on the chart's time axis.
        /// </summary>
        public DateTime DateTime => new DateTime(Year, Month, Day);
    }
}
