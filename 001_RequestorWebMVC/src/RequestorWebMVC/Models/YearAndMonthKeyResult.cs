namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard chart, grouped by YearAndMonthKey.
    /// </summary>
    public class YearAndMonthKeyResult
    {
        public YearAndMonthKey Key { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// Average of the per-item values in the bucket, where the chart averages instead of counting.
        /// </summary>
        public double Average { get; set; }
    }
}
