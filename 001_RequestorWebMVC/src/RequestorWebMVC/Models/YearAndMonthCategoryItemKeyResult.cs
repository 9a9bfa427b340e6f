namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearAndMonthCategoryItemKey.
    /// </summary>
    public class YearAndMonthCategoryItemKeyResult
    {
        public YearAndMonthCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
