namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearCategoryItemKey.
    /// </summary>
    public class YearCategoryItemKeyResult
    {
        public YearCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
