namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearAndQuarterCategoryItemKey.
    /// </summary>
    public class YearAndQuarterCategoryItemKeyResult
    {
        public YearAndQuarterCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
