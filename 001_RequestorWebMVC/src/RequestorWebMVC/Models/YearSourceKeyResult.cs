namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard tickets-by-source chart, grouped by YearSourceKey.
    /// </summary>
    public class YearSourceKeyResult
    {
        public YearSourceKey Key { get; set; }
        public int Count { get; set; }
    }
}
