/*
 * Builds a dashboard time series that counts tickets per category item of one chosen category,
 * bucketed by hour, day, ISO week, month, quarter or year. Settings come from the dashboard item,
 * the ticket query is narrowed by category, ticket filter and time filter, and the time filter
 * also supplies the start and end of the range. One grouped query per bucket size is run in the
 * database, and the buckets are then filled in C# by walking every period from start to end. Empty
 * periods still get an entry. The shared model collects the buckets and one id-to-name map of
 * every category item seen.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Controllers
{
    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Fills model in place: model.Settings is always set, while GroupByCategoryItems and
        /// CategoryItems are only appended to when Group matches one of the six handled periods.
        /// </summary>
        public void CategoryItemsTime(DashboardItem dashboardItem, ref DashboardItemModel model)
        {
            DateTime from;
            DateTime until;
            // Candidate end dates for predefined ranges; the local "now" added below keeps this
            // list non-empty, so the later maxDates.Max() calls in each case cannot run on an
            // empty list.
            List<DateTime> maxDates = new List<DateTime>();
            IQueryable<Ticket> query = _ticketService.Query();
            var categoryItemsTimeSettings = DeserializeCategoryItemsTimeSettings(dashboardItem.Settings);
            model.Settings = categoryItemsTimeSettings;
            if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
            {
                // Current time is taken in the signed-in user's time zone, or the configured
                // default zone when there is no user or the user has no zone.
                maxDates.Add(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone));
            }
            // Keeps only tickets with at least one category item in the chosen category, so the
            // FirstOrDefault projections below always find an item for each remaining ticket.
            query = query.Where(wh => wh.CategoryItems.Any(an => an.CategoryId == categoryItemsTimeSettings.CategoryId));
            query = TicketFilterModelWhere(categoryItemsTimeSettings.TicketFilterModel, query);
            // Applies the time filter to the query and returns the range bounds through from and
            // until; both bounds are reshaped per bucket size further down.
            TimesWhere(categoryItemsTimeSettings.TimeFilter, ref query, out from, out until);
            // For non-predefined ranges the walk ends at until as returned here; predefined ranges
            // may move it later in each case.
            DateTime lastDate = until;
            // One offset, computed for the end of the range, is applied to every row's CreatedUTC
            // in SQL, so all rows are bucketed with the same shift, e.g. +2h moves 22:30 UTC into
            // the next day's bucket.
            TimeSpan offset = GetOffsetForUntil(until);

            List<int> ids;
            // Without Top every category item is kept; the empty list is never consulted because
            // the Where conditions below short-circuit to true.
            if (!categoryItemsTimeSettings.Top.HasValue)
            {
                ids = new List<int>();
            }
            else
            {
                // Ranks category items by ticket count and keeps the Top most frequent ids, e.g.
                // Top = 2 with counts A:10, B:7, C:5 keeps A and B; a ticket with several items in
                // the category counts only for its first.
                ids = query
                    .Select(sl => new { CategoryItemId = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId).Id })
                    .GroupBy(gr => gr.CategoryItemId)
                    .Select(s => new { Key = s.Key, Count = s.Count() })
                    .OrderByDescending(o => o.Count)
                    .Take(categoryItemsTimeSettings.Top.Value)
                    .Select(sl => sl.Key)
                    .ToList();
            }

            // Each case runs its own grouped query, picks the last period, truncates the bounds to
            // the period start and emits one bucket per period.
            switch (categoryItemsTimeSettings.Group)
            {
                // Unhandled period types leave the model with settings only and no buckets.
                default:
                    return;
                case HistoryTimePeriodType.Hour:
                {
                    // ToList runs the grouping in the database; everything after works on the
                    // materialized per-hour, per-item counts.
                    List<YearAndMonthAndDayAndHourCategoryItemResult> hourResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearAndMonthAndDayAndHourCategoryItemKey
                        {
                            Year = gr.Created.Value.Year,
                            Month = gr.Created.Value.Month,
                            Day = gr.Created.Value.Day,
                            Hour = gr.Created.Value.Hour,
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearAndMonthAndDayAndHourCategoryItemResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    // For predefined ranges the end is the later of local now and the latest hour
                    // that has data, so buckets reach the newest ticket even if it lies past now.
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (hourResults != null && hourResults.Count != 0)
                        {
                            maxDates.Add(hourResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Minutes and seconds are dropped from both bounds so the hourly walk lands
                    // exactly on the grouped hour keys, e.g. 09:45 becomes 09:00.
                    from = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day, lastDate.Hour, 0, 0);
                    while (from <= until)
                    {
                        // Lazy filter over the materialized list; it is evaluated when Any and
                        // foreach run inside this iteration, while from still holds the current
                        // hour.
                        var hourItems = hourResults.Where(w => w.Key.Year == from.Year && w.Key.Month == from.Month && w.Key.Day == from.Day && w.Key.Hour == from.Hour);
                        var groupItem = new GroupByCategoryItem();
                        groupItem.DateTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0);
                        // Title is the culture's short date plus the hour, e.g. hour 9 gives
                        // "<date> 9 H".
                        groupItem.Title = from.ToShortDateString() + " " + from.Hour + " H";
                        model.GroupByCategoryItems.Add(groupItem);
                        if (hourItems != null && hourItems.Any())
                        {
                            foreach (var item in hourItems)
                            {
                                // CategoryItems is shared across all buckets, so each item's name
                                // is stored once, the first time the item appears in any period.
                                if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                {
                                    model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                }
                                // Within one bucket each category item id appears once because the
                                // grouping key is period plus item.
                                groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                            }
                        }
                        // Steps one hour until the truncated end hour is passed, so both end hours
                        // are included.
                        from = from.AddHours(1d);
                    }
                    return;
                }
                case HistoryTimePeriodType.Day:
                {
                    // Same shape as the hourly query, grouped by calendar day of the shifted
                    // creation time.
                    List<YearAndMonthAndDayCategoryItemKeyResult> dayResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearAndMonthAndDayCategoryItemKey
                        {
                            Year = gr.Created.Value.Year,
                            Month = gr.Created.Value.Month,
                            Day = gr.Created.Value.Day,
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearAndMonthAndDayCategoryItemKeyResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (dayResults != null && dayResults.Count != 0)
                        {
                            maxDates.Add(dayResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Time of day is dropped so the walk compares whole days against the day keys.
                    from = new DateTime(from.Year, from.Month, from.Day);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day);
                    while (from <= until)
                    {
                        var dayItems = dayResults != null ? dayResults.Where(w => w.Key.Year == from.Year && w.Key.Month == from.Month && w.Key.Day == from.Day) : null;
                        // Daily buckets carry midnight of the day and a culture-formatted short
                        // date as title.
                        var groupItem = new GroupByCategoryItem() { DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0), Title = from.ToShortDateString() };
                        model.GroupByCategoryItems.Add(groupItem);
                        if (dayItems != null && dayItems.Any())
                        {
                            foreach (var item in dayItems)
                            {
                                if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                {
                                    model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                }
                                groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                            }
                        }
                        // Steps one day until the truncated end day is passed, so both end days
                        // are included.
                        from = from.AddDays(1d);
                    }
                    return;
                }
                case HistoryTimePeriodType.Week:
                {
                    // Groups by ISO week; the year key moves each date by 26 minus its ISO week in
                    // days, e.g. a late-December day in week 1 moves 25 days into January and an
                    // early-January day in week 53 moves back 27 days into December, so the year
                    // matches the ISO week.
                    List<YearAndWeekCategoryItemKeyResult> weekResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearAndWeekCategoryItemKey
                        {
                            Year = SqlFunctions.DatePart("YEAR", SqlFunctions.DateAdd("DAY", 26 - SqlFunctions.DatePart("isoww", gr.Created).Value, gr.Created)).Value,
                            Week = SqlFunctions.DatePart("ISO_WEEK", gr.Created.Value),
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearAndWeekCategoryItemKeyResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (weekResults != null && weekResults.Count != 0)
                        {
                            maxDates.Add(weekResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Both bounds are cut to whole days before the start is moved back to the
                    // first day of its ISO week.
                    from = new DateTime(from.Year, from.Month, from.Day);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day);
                    // Zero never equals an ISO week number (1 to 53), so the first week in the
                    // walk always produces a bucket.
                    int lastWeekNumber = 0;
                    int weekNumber = DateTimeUtils.GetIso8601WeekOfYear(from);
                    // Steps back one day at a time until the week number changes, then one day
                    // forward, landing on the first day of the starting ISO week.
                    while (weekNumber == DateTimeUtils.GetIso8601WeekOfYear(from))
                    {
                        from = from.AddDays(-1d);
                    }
                    from = from.AddDays(1d);
                    // Walks day by day but emits a bucket only when the ISO week number changes,
                    // so each week appears once, dated on its first day in the walk.
                    while (from <= until)
                    {
                        if (lastWeekNumber != weekNumber)
                        {
                            // The ISO year is used instead of the calendar year so it matches the
                            // database year key for weeks that span a year boundary.
                            int year = DateTimeUtils.GetIso8601Year(from);
                            var weekItems = weekResults != null ? weekResults.Where(w => w.Key.Year == year && w.Key.Week == weekNumber) : null;
                            // Title is ISO year and week, e.g. year Y and week 5 give "Y/5".
                            var groupItem = new GroupByCategoryItem() { DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0), Title = year.ToString() + "/" + weekNumber.ToString() };
                            model.GroupByCategoryItems.Add(groupItem);
                            if (weekItems != null && weekItems.Any())
                            {
                                foreach (var item in weekItems)
                                {
                                    if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                    {
                                        model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                    }
                                    groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                                }
                            }
                            // Remembers the emitted week so the other days of the same week are
                            // skipped.
                            lastWeekNumber = weekNumber;
                        }
                        from = from.AddDays(1d);
                        // The week number is recomputed after each step so the check above sees
                        // the week of the new day.
                        weekNumber = DateTimeUtils.GetIso8601WeekOfYear(from);
                    }
                    return;
                }
                case HistoryTimePeriodType.Month:
                {
                    // Same shape as the daily query, grouped by calendar month of the shifted
                    // creation time.
                    List<YearAndMonthCategoryItemKeyResult> monthResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearAndMonthCategoryItemKey
                        {
                            Year = gr.Created.Value.Year,
                            Month = gr.Created.Value.Month,
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearAndMonthCategoryItemKeyResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (monthResults != null && monthResults.Count != 0)
                        {
                            maxDates.Add(monthResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Both bounds snap to the first of their month so AddMonths(1) walks exactly
                    // one bucket per month.
                    from = new DateTime(from.Year, from.Month, 1);
                    until = new DateTime(lastDate.Year, lastDate.Month, 1);
                    while (from <= until)
                    {
                        var monthItems = monthResults != null ? monthResults.Where(w => w.Key.Year == from.Year && w.Key.Month == from.Month) : null;
                        var groupItem = new GroupByCategoryItem() { DateTime = new DateTime(from.Year, from.Month, 1, 0, 0, 0) };
                        // Title is year and month number separated by a comma, e.g. month 3 of
                        // year Y gives "Y, 3".
                        groupItem.Title = from.Year.ToString() + ", " + from.Month.ToString();
                        model.GroupByCategoryItems.Add(groupItem);
                        if (monthItems != null && monthItems.Any())
                        {
                            foreach (var item in monthItems)
                            {
                                if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                {
                                    model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                }
                                groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                            }
                        }
                        // Steps one month until the end month is passed, so both end months are
                        // included.
                        from = from.AddMonths(1);
                    }
                    return;
                }
                case HistoryTimePeriodType.Quarter:
                {
                    // Quarter key is the month divided by three and rounded up, e.g. month 5 gives
                    // ceiling(1.67) = 2 and month 12 gives 4.
                    List<YearAndQuarterCategoryItemKeyResult> quarterResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearAndQuarterCategoryItemKey
                        {
                            Year = gr.Created.Value.Year,
                            Quarter = Math.Ceiling(gr.Created.Value.Month / 3f),
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearAndQuarterCategoryItemKeyResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (quarterResults != null && quarterResults.Count != 0)
                        {
                            maxDates.Add(quarterResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Bounds snap to the first of their month, not of their quarter, so the walk
                    // starts from the start month itself.
                    from = new DateTime(from.Year, from.Month, 1);
                    until = new DateTime(lastDate.Year, lastDate.Month, 1);
                    // Minus one never equals a quarter number (1 to 4), so the first month of the
                    // walk always opens a bucket.
                    int lastQuarterNumber = -1;
                    int quarterNumber = Convert.ToInt32(Math.Ceiling(from.Month / 3f));
                    // Walks month by month and emits a bucket only when the quarter changes, so
                    // each quarter appears once.
                    while (from <= until)
                    {
                        if (lastQuarterNumber != quarterNumber)
                        {
                            // The quarter is matched together with the year of the month being
                            // visited, so the same quarter in different years stays apart.
                            var quarterItems = quarterResults != null ? quarterResults.Where(w => w.Key.Year == from.Year && w.Key.Quarter == quarterNumber) : null;
                            var groupItem = new GroupByCategoryItem();
                            // Only the title is assigned here, e.g. quarter 2 of year Y gives
                            // "Y/2Q".
                            groupItem.Title = from.Year.ToString() + "/" + quarterNumber.ToString() + "Q";
                            model.GroupByCategoryItems.Add(groupItem);
                            if (quarterItems != null && quarterItems.Any())
                            {
                                foreach (var item in quarterItems)
                                {
                                    if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                    {
                                        model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                    }
                                    groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                                }
                            }
                            lastQuarterNumber = quarterNumber;
                        }
                        from = from.AddMonths(1);
                        // Recomputed after each step so a month that enters a new quarter opens a
                        // new bucket on the next pass.
                        quarterNumber = Convert.ToInt32(Math.Ceiling(from.Month / 3f));
                    }
                    return;
                }
                case HistoryTimePeriodType.Year:
                {
                    // Same shape as the monthly query, grouped by calendar year of the shifted
                    // creation time.
                    List<YearCategoryItemKeyResult> yearResults = query
                        .Select(sl => new
                        {
                            Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC),
                            CategoryItem = sl.CategoryItems.FirstOrDefault(wh => wh.CategoryId == categoryItemsTimeSettings.CategoryId)
                        })
                        .Where(wh => categoryItemsTimeSettings.Top.HasValue ? ids.Contains(wh.CategoryItem.Id) : true)
                        .GroupBy(gr => new YearCategoryItemKey
                        {
                            Year = gr.Created.Value.Year,
                            CategoryItemId = gr.CategoryItem.Id,
                            CategoryItemName = gr.CategoryItem.Name
                        })
                        .Select(g => new YearCategoryItemKeyResult { Key = g.Key, Count = g.Count() })
                        .ToList();
                    if (categoryItemsTimeSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (yearResults != null && yearResults.Count != 0)
                        {
                            maxDates.Add(yearResults.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = maxDates.Max();
                    }
                    // Both bounds snap to 1 January so AddYears(1) walks exactly one bucket per
                    // year, both end years included.
                    from = new DateTime(from.Year, 1, 1);
                    until = new DateTime(lastDate.Year, 1, 1);
                    while (from <= until)
                    {
                        var yearItems = yearResults != null ? yearResults.Where(w => w.Key.Year == from.Year) : null;
                        var groupItem = new GroupByCategoryItem() { DateTime = new DateTime(from.Year, 1, 1, 0, 0, 0) };
                        // Title is just the year number.
                        groupItem.Title = from.Year.ToString();
                        model.GroupByCategoryItems.Add(groupItem);
                        if (yearItems != null && yearItems.Any())
                        {
                            foreach (var item in yearItems)
                            {
                                if (!model.CategoryItems.ContainsKey(item.Key.CategoryItemId))
                                {
                                    model.CategoryItems.Add(item.Key.CategoryItemId, item.Key.CategoryItemName);
                                }
                                groupItem.CategoryItemsWithCount.Add(item.Key.CategoryItemId, item.Count);
                            }
                        }
                        from = from.AddYears(1);
                    }
                    return;
                }
            }
        }
    }
}
