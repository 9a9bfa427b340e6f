namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearAndMonthSourceKey.
    /// </summary>
    public class YearAndMonthSourceKeyResult
    {
        public YearAndMonthSourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
