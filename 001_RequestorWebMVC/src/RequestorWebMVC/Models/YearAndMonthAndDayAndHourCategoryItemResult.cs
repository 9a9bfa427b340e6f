namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One filled bucket of a dashboard category-items chart, grouped by YearAndMonthAndDayAndHourCategoryItemKey.
    /// </summary>
    public class YearAndMonthAndDayAndHourCategoryItemResult
    {
        public YearAndMonthAndDayAndHourCategoryItemKey Key { get; set; }
        public int Count { get; set; }
    }
}
