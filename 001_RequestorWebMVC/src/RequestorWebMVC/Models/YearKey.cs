using System;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Grouping key of a dashboard chart bucket: one local year.
    /// Built inside the database query, so it holds only settable members and the computed
    /// start of the bucket.
    /// </summary>
    public class YearKey
    {
        public int Year { get; set; }

        /// <summary>
        /// Local start of the bucket, for placing it on the chart's time axis.
        /// </summary>
        public DateTime DateTime => new DateTime(Year, 1, 1);
    }
}
