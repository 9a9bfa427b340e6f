namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard chart, grouped by YearAndMonthAndDayAndHourKey.
    /// </summary>
    public class YearAndMonthAndDayAndHourResult
    {
        public YearAndMonthAndDayAndHourKey Key { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// Average of the per-item values in the bucket, where the chart averages instead of counting.
        /// </summary>
        public double Average { get; set; }
    }
}
