namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearAndMonthAndDayCategoryItemKey.
    /// </summary>
    public class YearAndMonthAndDayCategoryItemKeyResult
    {
        public YearAndMonthAndDayCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
