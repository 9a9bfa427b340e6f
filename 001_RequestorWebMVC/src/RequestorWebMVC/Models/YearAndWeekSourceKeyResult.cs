namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearAndWeekSourceKey.
    /// </summary>
    public class YearAndWeekSourceKeyResult
    {
        public YearAndWeekSourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
