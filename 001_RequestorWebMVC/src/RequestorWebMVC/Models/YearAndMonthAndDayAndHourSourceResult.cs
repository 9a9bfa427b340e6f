namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearAndMonthAndDayAndHourSourceKey.
    /// </summary>
    public class YearAndMonthAndDayAndHourSourceResult
    {
        public YearAndMonthAndDayAndHourSourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
