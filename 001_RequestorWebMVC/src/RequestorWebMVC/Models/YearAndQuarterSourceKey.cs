using System;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Grouping key of a dashboard tickets-by-source chart bucket: one quarter (1 to 4) of a local year and one ticket source.
    /// Built inside the database query, so it holds only settable members and the computed
    /// start of the bucket.
    /// </summary>
    public class YearAndQuarterSourceKey
    {
        public int Year { get; set; }
        public double Quarter { get; set; }
        public TicketSourceEnum Source { get; set; }

        /// <summary>
        /// Local start of the bucket, for placing it on the chart's time axis.
        /// </summary>
        public DateTime DateTime => new DateTime(Year, (int)Quarter * 3 - 2, 1);
    }
}
