namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearAndQuarterSourceKey.
    /// </summary>
    public class YearAndQuarterSourceKeyResult
    {
        public YearAndQuarterSourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
