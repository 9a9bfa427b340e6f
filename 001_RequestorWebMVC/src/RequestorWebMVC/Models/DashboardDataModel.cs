/*
 * Shapes the data behind dashboard charts. Small key-plus-Count pairs hold grouped results by
 * quarter, month, day of week or hour. GraphRow holds one chart point with up to five numeric
 * series. A set of per-period buckets counts tickets by source, category item, solver, customer,
 * product or product category. Only GroupBySla computes anything, through its two read-only
 * properties, which derive the achieved ratio and a display color.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Pairs a year-and-quarter key with the number of records that fell into it; the other Result
    /// classes below follow the same key-plus-Count shape.
    /// </summary>
    public class FirstGroupForAverageQuarterResult
    {
        public FirstGroupForAverageQuarter Group { get; set; }
        public int Count { get; set; }
    }

    public class FirstGroupForAverageQuarter
    {
        public int Year { get; set; }
        /// <summary>
        /// Quarter is typed double, unlike the int fields of the sibling group keys, so it can
        /// carry a fractional value.
        /// </summary>
        public double Quarter { get; set; }
    }

    public class FirstGroupForAverageMonthResult
    {
        public FirstGroupForAverageMonth Group { get; set; }
        public int Count { get; set; }
    }

    public class FirstGroupForAverageMonth
    {
        public int Year { get; set; }
        public int Month { get; set; }
    }

    public class FirstGroupForAverageDayOfWeekResult
    {
        public FirstGroupForAverageDayOfWeek Group { get; set; }
        public int Count { get; set; }
    }

    public class FirstGroupForAverageDayOfWeek
    {
        /// <summary>
        /// Both parts of this key are nullable, unlike the other group keys, so a row can carry a
        /// missing day or week.
        /// </summary>
        public int? DayOfWeek { get; set; }
        public int? Week { get; set; }
    }

    public class FirstGroupForAverageHourResult
    {
        public FirstGroupForAverageHour Group { get; set; }
        public int Count { get; set; }
    }

    public class FirstGroupForAverageHour
    {
        public int Day { get; set; }
        public int Hour { get; set; }
    }

    /// <summary>
    /// Each NumberN is a separate series value for the same point and may be null where that series
    /// has none; Title labels the point and DateTime places it in time.
    /// </summary>
    public class GraphRow
    {
        public string Title { get; set; }
        public double? Number1 { get; set; }
        public double? Number2 { get; set; }
        public double? Number3 { get; set; }
        public double? Number4 { get; set; }
        public double? Number5 { get; set; }
        public DateTime DateTime { get; set; }
    }

    public class GroupBySource
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Starts as an empty dictionary so counts can be added without a null check; the
        /// dictionaries of the other group-by classes below are initialized the same way.
        /// </summary>
        public Dictionary<TicketSourceEnum, int> Sources { get; set; } = new Dictionary<TicketSourceEnum, int>();
    }

    public class GroupByCategoryItem
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        public Dictionary<int, int> CategoryItemsWithCount { get; set; } = new Dictionary<int, int>();
    }

    public class GroupBySla
    {
        public DateTime DateTime { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Ratio of achieved to total, recomputed on each read with double division: AchivedCount 3
        /// and Count 4 give 0.75. When Count is 0 this does not throw; it yields NaN for 0/0 and
        /// positive infinity for a positive AchivedCount.
        /// </summary>
        public double Achived => Convert.ToDouble(AchivedCount) / Convert.ToDouble(Count);
        public double AchivedCount { get; set; }
        public int BreachedRequests { get; set; }
        public Dictionary<int, double> AchivedTime { get; set; } = new Dictionary<int, double>();
        public double? FulFillTime { get; set; }
        public double? BreachTime { get; set; }
        /// <summary>
        /// Picks one of three color strings from the achieved percentage: below 20 the first, below
        /// 80 the second, otherwise the third. A ratio of 0.75 becomes 75 and takes the second; NaN
        /// fails both comparisons and takes the third.
        /// </summary>
        public string Color
        {
            get
            {
                double v = Achived * 100;
                if (v < 20)
                    return "#C72E2E";
                if (v < 80)
                    return "#E79F2C";
                return "#73bb46";
            }
        }
        public int Count { get; set; }
    }

    public class GroupBySolver
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        public Dictionary<string, int> Solvers { get; set; } = new Dictionary<string, int>();
    }

    public class GroupByCustomer
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        public Dictionary<int, int> Customer { get; set; } = new Dictionary<int, int>();
    }

    public class GroupByProduct
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        public Dictionary<int, int> Products { get; set; } = new Dictionary<int, int>();
    }

    public class GroupByProductCategory
    {
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Keys are nullable, so a count for tickets with no product category can sit beside counts
        /// for real ids.
        /// </summary>
        public Dictionary<int?, int> ProductCategories { get; set; } = new Dictionary<int?, int>();
    }
}
