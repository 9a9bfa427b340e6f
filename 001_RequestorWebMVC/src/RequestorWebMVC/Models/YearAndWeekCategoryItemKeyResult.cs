namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearAndWeekCategoryItemKey.
    /// </summary>
    public class YearAndWeekCategoryItemKeyResult
    {
        public YearAndWeekCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
