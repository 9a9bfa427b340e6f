namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearAndMonthAndDaySourceKey.
    /// </summary>
    public class YearAndMonthAndDaySourceKeyResult
    {
        public YearAndMonthAndDaySourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
