using System;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Grouping key of a dashboard category-items chart bucket: one ISO 8601 week (Year is its ISO year) and one category item.
    /// Built inside the database query, so it holds only settable members and the computed
    /// start of the bucket.
    /// </summary>
    public class YearAndWeekCategoryItemKey
    {
        public int Year { get; set; }
        public int? Week { get; set; }
        public int CategoryItemId { get; set; }
        public string CategoryItemName { get; set; }

        /// <summary>
        /// Local start of the bucket, for placing it on the chart's time axis.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                // 4 January always lies in ISO week 1; its Monday starts week 1.
                var fourthOfJanuary = new DateTime(Year, 1, 4);
                var firstMonday = fourthOfJanuary.AddDays(-(((int)fourthOfJanuary.DayOfWeek + 6) % 7));
                return firstMonday.AddDays(((Week ?? 1) - 1) * 7);
            }
        }
    }
}
