/*
 * Builds a time series of reply counts for one dashboard tile. Reply messages are filtered by the
 * tile's ticket and time settings, shifted from UTC by a single offset in SQL, and grouped by
 * calendar bucket in the database. The grouped rows are then walked bucket by bucket in memory so
 * that every period between the start and the end gets a GraphRow in model.NewTickets. The Scale
 * setting picks hour, day, ISO week, month, quarter or year buckets; TotalNumber only stores a
 * count, and All and Average produce nothing. For predefined time ranges the end of the axis is
 * pushed out to at least the current time in the user's zone.
 */
using LinqKit;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Fills model from dashboardItem.Settings; rows are appended to model.NewTickets with Add,
        /// so any rows already in the list stay in front of the new ones.
        /// </summary>
        private void NumberOfMessages(DashboardItem dashboardItem, ref DashboardItemModel model)
        {
            // from and until are both assigned by TimesWhere through its out parameters, so the
            // initial value of until is never read.
            DateTime from;

            var until = new DateTime();
            var timesList = new List<DateTime>();

            // Besides skipping private messages, this drops the first message of each ticket and
            // anything written by the ticket's submitter, so only answers from other users are
            // counted. Nothing runs against the database until a later ToList or Count.
            IQueryable<TicketMessage> query = _ticketService.QueryTicketUserMessages().Where(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey); // only replies

            // The parsed settings are also stored on the model so the view sees the same scale and
            // filters that produced the counts.
            var settings = DeserializeNumberOfMessagesSettings(dashboardItem.Settings);
            model.Settings = settings;
            if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
            {
                // Current time in the user's zone, or in the configured default zone when there is
                // no user or the user has no zone. It is added first so that a predefined range
                // always extends at least to now, even when the newest reply is older.
                timesList.Add(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone));
            }
            // Ticket filters are applied first; TimesWhere then narrows the same query through its
            // ref parameter and reports the resolved start and end of the range.
            query = TicketFilterModelWhere(settings.TicketFilterModel, query);
            TimesWhere(settings.TimeFilter, ref query, out from, out until);

            // lastDate is the last bucket to draw. For non-predefined ranges it stays at the
            // filter's end; for predefined ranges each dated branch below replaces it.
            var lastDate = until;

            // One offset, computed for the end of the range, is added to every message's
            // CreatedUTC inside SQL, so each grouping below works on local calendar values; a
            // message near midnight UTC can land in the neighbouring day once shifted.
            var offset = GetOffsetForUntil(until);

            switch (settings.Scale)
            {
                case HistoryTimePeriodType.Hour:

                    // DateAdd returns a nullable DateTime, hence .Value in the key. Grouping and
                    // counting run in the database, and only one small row per occupied hour comes
                    // back.
                    var queryTicketMessageHistoryTimePeryodHourRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearAndMonthAndDayAndHourKey
                    {
                        Year = gr.Value.Year,
                        Month = gr.Value.Month,
                        Day = gr.Value.Day,
                        Hour = gr.Value.Hour
                    }).Select(g => new YearAndMonthAndDayAndHourResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();

                    // lastDate becomes the later of now and the newest occupied bucket. With no
                    // rows the list still holds now, so Max never runs on an empty list. The same
                    // step appears in each dated scale.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodHourRows != null && queryTicketMessageHistoryTimePeryodHourRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodHourRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    // Both ends are truncated to the whole hour so the loop steps on exact hour
                    // marks; from 09:40 and lastDate 12:10 yield rows for 09, 10, 11 and 12.
                    from = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day, lastDate.Hour, 0, 0);
                    while (from <= until)
                    {
                        // A matching bucket supplies its count. An hour with no replies falls back
                        // to IsFuture for that hour's start, so gaps still get a row instead of
                        // being skipped.
                        var t = ((int?)queryTicketMessageHistoryTimePeryodHourRows?.FirstOrDefault(
                            res => res.Key.Year == from.Year
                                && res.Key.Month == from.Month
                                && res.Key.Day == from.Day
                                && res.Key.Hour == from.Hour
                            )?.Count) ?? IsFuture(new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0));

                        model.NewTickets.Add(new GraphRow
                        {
                            DateTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0),
                            Title = $"{from.ToShortDateString()} {from.Hour} H",
                            Number2 = t
                        });
                        from = from.AddHours(1);
                    }

                    break;
                case HistoryTimePeriodType.Day:
                    // Same pattern as the hour scale, grouped by local calendar day.
                    var queryTicketMessageHistoryTimePeryodDayRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearAndMonthAndDayKey
                    {
                        Year = gr.Value.Year,
                        Month = gr.Value.Month,
                        Day = gr.Value.Day
                    }).Select(g => new YearAndMonthAndDayKeyResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();

                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodDayRows != null && queryTicketMessageHistoryTimePeryodDayRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodDayRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    // Day buckets use midnight on both ends; each step looks up the matching Year,
                    // Month and Day group or falls back to IsFuture for that day.
                    from = new DateTime(from.Year, from.Month, from.Day);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day);
                    while (from <= until)
                    {
                        var t = ((int?)queryTicketMessageHistoryTimePeryodDayRows?.FirstOrDefault(
                            res => res.Key.Year == from.Year
                                && res.Key.Month == from.Month
                                && res.Key.Day == from.Day
                            )?.Count) ?? IsFuture(new DateTime(from.Year, from.Month, from.Day, 0, 0, 0));

                        model.NewTickets.Add(new GraphRow
                        {
                            DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
                            Title = $"{from.ToShortDateString()}",
                            Number2 = t
                        });
                        from = from.AddDays(1);
                    }
                    break;
                case HistoryTimePeriodType.Week:
                    // The group year is the ISO week-based year: adding 26 minus the ISO week
                    // number in days moves a date well inside its ISO year. For example, 1 January
                    // 2021 is ISO week 53, so it moves back 27 days into December 2020 and counts
                    // as 2020/53; 30 December 2024 is week 1 and moves 25 days forward into 2025.
                    var queryTicketMessageHistoryTimePeryodWeekRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearAndWeekKey
                    {
                        Year = SqlFunctions.DatePart("YEAR", SqlFunctions.DateAdd("DAY", 26 - SqlFunctions.DatePart("isoww", gr).Value, gr)).Value,
                        Week = SqlFunctions.DatePart("ISO_WEEK", gr)
                    }).Select(g => new YearAndWeekKeyResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodWeekRows != null && queryTicketMessageHistoryTimePeryodWeekRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodWeekRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    from = new DateTime(from.Year, from.Month, from.Day);
                    until = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day);
                    // Starts at -1 so the first week always emits a row.
                    var lastWeekNumber = -1;
                    var fromWeekNumber = DateTimeUtils.GetIso8601WeekOfYear(from);
                    // Steps back a day at a time until the ISO week number changes, then forward
                    // one day, leaving from on the first day of its ISO week so that each row is
                    // dated by its week's start.
                    while (fromWeekNumber == DateTimeUtils.GetIso8601WeekOfYear(from))
                    {
                        from = from.AddDays(-1);
                    }
                    from = from.AddDays(1);

                    // Advances a day at a time but emits a row only when the ISO week number
                    // changes, giving one row per week up to the week that contains until.
                    while (from <= until)
                    {
                        if (lastWeekNumber != fromWeekNumber)
                        {
                            // Taken from the ISO year of the week's first day, matching the
                            // database key, so early-January days of week 52 or 53 find the
                            // previous year's group.
                            var year = DateTimeUtils.GetIso8601Year(from);
                            var weekNumber = fromWeekNumber;
                            var t = ((int?)queryTicketMessageHistoryTimePeryodWeekRows?.FirstOrDefault(res => 
                                res.Key.Year == year && 
                                res.Key.Week == weekNumber)?.Count) ?? IsFuture(new DateTime(from.Year, from.Month, from.Day, 0, 0, 0));

                            model.NewTickets.Add(new GraphRow
                            {
                                DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
                                Title = $"{year}/{weekNumber}",
                                Number2 = t
                            });
                            lastWeekNumber = fromWeekNumber;
                        }
                        from = from.AddDays(1);
                        fromWeekNumber = DateTimeUtils.GetIso8601WeekOfYear(from);
                    }
                    break;
                case HistoryTimePeriodType.Month:
                    var queryTicketMessageHistoryTimePeryodMonthRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearAndMonthKey
                    {
                        Year = gr.Value.Year,
                        Month = gr.Value.Month
                    }).Select(g => new YearAndMonthKeyResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodMonthRows != null && queryTicketMessageHistoryTimePeryodMonthRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodMonthRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    // Month buckets start on the first of each month; the title reads as year and
                    // month, such as "2023, 7".
                    from = new DateTime(from.Year, from.Month, 1);
                    until = new DateTime(lastDate.Year, lastDate.Month, 1);
                    while (from <= until)
                    {
                        var t = ((int?)queryTicketMessageHistoryTimePeryodMonthRows?.FirstOrDefault(
                            res => res.Key.Year == from.Year
                                && res.Key.Month == from.Month
                            )?.Count) ?? IsFuture(new DateTime(from.Year, from.Month, 1, 0, 0, 0));

                        model.NewTickets.Add(new GraphRow
                        {
                            DateTime = new DateTime(from.Year, from.Month, 1, 0, 0, 0),
                            Title = $"{from.Year}, {from.Month}",
                            Number2 = t
                        });
                        from = from.AddMonths(1);
                    }
                    break;
                case HistoryTimePeriodType.Quarter:
                    // Quarter is the month divided by three and rounded up: month 5 gives 1.67 and
                    // so quarter 2, while month 12 gives exactly 4.
                    var queryTicketMessageHistoryTimePeryodQuarterRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearAndQuarterKey
                    {
                        Year = gr.Value.Year,
                        Quarter = Math.Ceiling((gr.Value.Month / 3f))
                    }).Select(g => new YearAndQuarterKeyResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodQuarterRows != null && queryTicketMessageHistoryTimePeryodQuarterRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodQuarterRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    // from is moved only to the first of its month, not of its quarter, so the
                    // loop walks months and emits a row whenever the quarter number changes.
                    from = new DateTime(from.Year, from.Month, 1);
                    until = new DateTime(lastDate.Year, lastDate.Month, 1);
                    var lastQuarterNumber = -1;
                    // Same formula as the database key, so the lookup below compares like with
                    // like.
                    var quarterNumber = Convert.ToInt32(Math.Ceiling((from.Month / 3f)));
                    while (from <= until)
                    {
                        if (lastQuarterNumber != quarterNumber)
                        {
                            // The fallback checks the last day of the month being visited: the
                            // starting month for the first row, then the first month of each new
                            // quarter.
                            var t = ((int?)queryTicketMessageHistoryTimePeryodQuarterRows?.FirstOrDefault(_res => _res.Key.Year == from.Year && _res.Key.Quarter == quarterNumber)?.Count) ?? IsFuture(new DateTime(from.Year, from.Month, DateTime.DaysInMonth(from.Year, from.Month), 0, 0, 0));

                            model.NewTickets.Add(new GraphRow
                            {
                                Title = $"{from.Year}/{quarterNumber}Q",
                                Number2 = t
                            });
                            lastQuarterNumber = quarterNumber;
                        }
                        from = from.AddMonths(1);
                        quarterNumber = Convert.ToInt32(Math.Ceiling((from.Month / 3f)));
                    }
                    break;

                case HistoryTimePeriodType.Year:
                    var queryTicketMessageHistoryTimePeryodYearRows = query.Select(sl => SqlFunctions.DateAdd("second", offset.TotalSeconds, sl.CreatedUTC)).GroupBy(gr => new YearKey
                    {
                        Year = gr.Value.Year
                    }).Select(g => new YearKeyResult
                    {
                        Key = g.Key,
                        Count = g.Count()
                    }).ToList();
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if (queryTicketMessageHistoryTimePeryodYearRows != null && queryTicketMessageHistoryTimePeryodYearRows.Count > 0)
                        {
                            timesList.Add(queryTicketMessageHistoryTimePeryodYearRows.Max(mx => mx.Key.DateTime));
                        }
                        lastDate = timesList.Max();
                    }

                    // Year buckets use 1 January on both ends, so a range inside a single year
                    // yields one row.
                    from = new DateTime(from.Year, 1, 1);
                    until = new DateTime(lastDate.Year, 1, 1);
                    while (from <= until)
                    {
                        var t = ((int?)queryTicketMessageHistoryTimePeryodYearRows?.FirstOrDefault(
                            res => res.Key.Year == from.Year)?.Count)
                            ?? IsFuture(new DateTime(from.Year, 1, 1, 0, 0, 0));
                        model.NewTickets.Add(new GraphRow
                        {
                            DateTime = new DateTime(from.Year, 1, 1, 0, 0, 0),
                            Title = $"{from.Year}",
                            Number2 = t
                        });
                        from = from.AddYears(1);
                    }
                    break;
                case HistoryTimePeriodType.TotalNumber:
                    // This scale skips the graph and counts all matching replies in one query.
                    model.TotalCount = query.Count();

                    break;
                // These scales add nothing to the model.
                case HistoryTimePeriodType.All:
                    break;
                case HistoryTimePeriodType.Average:
                    break;
                default:
                    break;
            }

        }
    }
}
