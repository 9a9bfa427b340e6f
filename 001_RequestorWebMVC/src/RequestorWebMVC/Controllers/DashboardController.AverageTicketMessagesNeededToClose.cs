/*
 * Builds a time-series chart of the average number of replies per ticket, with tickets bucketed by
 * creation time. The dashboard item's JSON settings are deserialized, the ticket query is narrowed
 * by the ticket filter and the time filter, and the shifted creation times are grouped in the
 * database at the chosen granularity. Each granularity then walks from the start of the range to
 * its end in fixed steps and appends one GraphRow per step to model.NewTickets. A step with no
 * tickets still gets a row, with a null Number2.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <seealso cref="System.Web.Mvc.Controller" />
    public partial class DashboardController : Controller
    {        
        /// <summary>
        /// Averages the ticket messages needed to close ticket.
        /// </summary>
        /// <param name="dashboardItem">The dashboard item.</param>
        /// <param name="model">The model.</param>
        private void AverageTicketMessagesNeededToCloseTicket(DashboardItem dashboardItem, ref DashboardItemModel model)
        {
            // Datepart passed to SqlFunctions.DateAdd. It holds "second" because the shift applied
            // below is offset.TotalSeconds.
            const string datepartHour = "second";

            TimeSpan offset;
            // Candidate end points for a predefined time source. It starts with the current time
            // and may gain the latest grouped bucket, and the later of the two becomes until.
            List<DateTime> dates = new List<DateTime>();
            var tickets = _ticketService.Query();
            // The settings are exposed on the model as well as driving the query, so the view sees
            // the same filter and grouping that produced the rows.
            AverageTicketMessagesNeededToCloseSettings settings = DeserializeAverageTicketMessagesNeededToCloseSettings(dashboardItem.Settings);
            model.Settings = settings;

            // Only predefined time sources seed the current moment. Otherwise until comes solely
            // from TimesWhere.
            if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
	        {
                // Current time in the signed-in user's time zone, falling back to the configured
                // default when there is no user or the user has no time zone.
                dates.Add(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, MembershipR.GetUser()?.TimeZone ?? Requestor.Application.Core.Config.RequestorConfig.loadedConfig.DefaultTimeZone));
            }

            DateTime from, until;

            // TicketFilterModelWhere returns a new query, so it must be reassigned before the time
            // filter is applied to it.
            tickets = TicketFilterModelWhere(settings.TicketFilterModel, tickets);
            // TimesWhere both narrows the query through ref and reports the range bounds through
            // from and until, which seed every fill loop below.
            TimesWhere(settings.TimeFilter, ref tickets, out from, out until);
            // The offset is computed from until and applied uniformly to every ticket in the
            // range.
            offset = GetOffsetForUntil(until);

            // Group selects the bucket size. A value not handled by any case leaves
            // model.NewTickets untouched.
            switch (settings.Group)
	        {
		        case HistoryTimePeriodType.Hour:
                {
                    // Runs in the database on ToList. Each ticket's CreatedUTC is shifted by the
                    // offset, and its reply count covers only TicketUserMessage entries that are
                    // not private, not the first message and not written by the submitter. Those
                    // counts are averaged per calendar hour.
                    List<YearAndMonthAndDayAndHourResult> datesGrouped = tickets
                                   .Select(sl => new
                                                 {
                                                     CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),
                                                     
                                                     MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                 })
                                   .GroupBy(gr => new YearAndMonthAndDayAndHourKey
                                                  {
                                                      Year = gr.CreatedUtc.Value.Year,
                                                      Month = gr.CreatedUtc.Value.Month,
                                                      Day = gr.CreatedUtc.Value.Day,
                                                      Hour = gr.CreatedUtc.Value.Hour
                                                  })
                                   .Select(g => new YearAndMonthAndDayAndHourResult
                                   {
                                       Key = g.Key,
                                       Average = g.Average(av => av.MessageCounts)
                                   })
                                   .ToList();

                    // With a predefined range the axis extends to the later of now and the newest
                    // hour that has data, so buckets past the current time are not dropped.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    // Truncating both ends to the whole hour makes the loop steps line up with the
                    // group keys. For example, 09:40 to 12:10 becomes 09:00 to 12:00, which yields
                    // four rows.
                    from = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0);
                    until = new DateTime(until.Year, until.Month, until.Day, until.Hour, 0, 0);

                    // Inclusive on both ends, so a range inside a single hour still produces one
                    // row.
                    while (from <= until)
                    {
                        // Linear lookup of the matching bucket. An hour with no tickets gives
                        // null, which leaves a gap in the chart instead of a zero.
                        double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == from.Year && w.Key.Month == from.Month && w.Key.Day == from.Day && w.Key.Hour == from.Hour)?.Average;

                        // Title is the short date plus the hour, for example the date followed by
                        // "14 H".
                        model.NewTickets.Add(new GraphRow()
                                             {
                                                 DateTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0),
                                                 Title = string.Concat(from.ToShortDateString(), " ", from.Hour, " H"),
                                                 Number2 = avarage
                                             });
                            
                        from = from.AddHours(1d);
                    }

                    break;
                }
                case HistoryTimePeriodType.Day:
                {
                    // Same projection as the hourly case, averaged per calendar day of the shifted
                    // creation time.
                    IEnumerable<YearAndMonthAndDayKeyResult> datesGrouped = tickets
                                   .Select(sl => new
                                                 {
                                                     CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),
                                                     
                                                     MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                 })
                                   .GroupBy(gr => new YearAndMonthAndDayKey
                                                  {
                                                      Year = gr.CreatedUtc.Value.Year,
                                                      Month = gr.CreatedUtc.Value.Month,
                                                      Day = gr.CreatedUtc.Value.Day,
                                                  })
                                   .Select(g => new YearAndMonthAndDayKeyResult
                                   {
                                       Key = g.Key,
                                       Average = g.Average(av => av.MessageCounts)
                                   })
                                   .ToList();

                    // Extends until to the later of now and the newest day with data, but only for
                    // a predefined range.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count() != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    //Fill all days
                    from = new DateTime(from.Year, from.Month, from.Day);
                    // Dropping the time of day means a partial last day is still reached by the
                    // day-by-day loop.
                    until = new DateTime(until.Year, until.Month, until.Day);

                    // One row per calendar day from the first to the last day inclusive. Days
                    // without tickets carry a null average.
                    while (from <= until)
                    {
                        double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == from.Year && w.Key.Month == from.Month && w.Key.Day == from.Day)?.Average;

                        model.NewTickets.Add(new GraphRow
                                             {
                                                 DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
                                                 Title = from.ToShortDateString(),
                                                 Number2 = avarage
                                             });

                        // AddDays keeps the walk on midnight boundaries because both ends were
                        // truncated to dates.
                        from = from.AddDays(1d);
                    }
                        
                    break;
                }
		        case HistoryTimePeriodType.Week:
                {
                    // Groups by ISO week. The year is taken after moving the date by 26 minus its
                    // ISO week number in days, so weeks that straddle New Year land in their ISO
                    // year. For example, a date in week 1 moves 25 days forward into the next
                    // January, and a date in week 53 moves 27 days back into the previous
                    // December.
                    IEnumerable<YearAndWeekKeyResult> datesGrouped = tickets
                                    .Select(sl => new
                                                  {
                                                       CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),
                                                       
                                                       MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                  })
                                    .GroupBy(gr => new YearAndWeekKey
                                                   {
                                                       Year = SqlFunctions.DatePart("YEAR", SqlFunctions.DateAdd("DAY", 26 - SqlFunctions.DatePart("isoww", gr.CreatedUtc).Value, gr.CreatedUtc)).Value,

                                                       Week = (int?)SqlFunctions.DatePart("ISO_WEEK", gr.CreatedUtc)
                                                   })
                                    .Select(g => new YearAndWeekKeyResult
                                    {
                                        Key = g.Key,
                                        Average = g.Average(av => av.MessageCounts)
                                    })
                                    .ToList();

                    // Extends until to the later of now and the newest week key, but only for a
                    // predefined range.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count() != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    //Fill all days
                    from = new DateTime(from.Year, from.Month, from.Day); //обнулить чтобы понять, с какой недели начинать
                    until = new DateTime(until.Year, until.Month, until.Day); //обнулить чтобы понять, на какой неделе заканчивать

                    // -1 never equals a real week number, so the first day visited always emits a
                    // row.
                    int lastWeekNumber = -1;
                    int weekNumberFrom = DateTimeUtils.GetIso8601WeekOfYear(from);

                    // Walks from back one day at a time while it stays in the same ISO week,
                    // overshooting by exactly one day.
                    while (weekNumberFrom == DateTimeUtils.GetIso8601WeekOfYear(from)) //normalize first iteration
                    {
                        from = from.AddDays(-1d);
                    }

                    // Steps forward again so from is the earliest day that shares the starting
                    // week number. Row dates then mark the beginning of each week.
                    from = from.AddDays(1d);

                    //convert dates to weeks and fill the average for each week
                    while (from <= until)
                    {
                        // The loop advances daily, but a row is added only on the first day of
                        // each new week number.
                        if (lastWeekNumber != weekNumberFrom)
                        {
                            // Uses the ISO year of the current day rather than from.Year, so it
                            // matches the year computed for the group key in SQL.
                            int year = DateTimeUtils.GetIso8601Year(from);
                            // Looks up the bucket by ISO year and week. A week without tickets
                            // gives a null average.
                            double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == year && w.Key.Week == weekNumberFrom)?.Average;

                            model.NewTickets.Add(new GraphRow()
                                                 {
                                                     DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
                                                     Title = string.Concat(year.ToString(), "/", weekNumberFrom.ToString()),
                                                     Number2 = avarage
                                                 });

                            // Remembering the emitted week suppresses rows for the remaining days
                            // of that week.
                            lastWeekNumber = weekNumberFrom;
                        }

                        from = from.AddDays(1d);
                        // Recomputed after each step so the check above can detect the first day
                        // of the next week.
                        weekNumberFrom = DateTimeUtils.GetIso8601WeekOfYear(from);
                    }
                
                    break;
                }
		        case HistoryTimePeriodType.Month:
                {
                    // Averages reply counts per calendar month of the shifted creation time.
                    List<YearAndMonthKeyResult> datesGrouped = tickets
                                   .Select(sl => new
                                                 {
                                                     CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),
                                                     
                                                     MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                 })
                                   .GroupBy(gr => new YearAndMonthKey
                                                  {
                                                      Year = gr.CreatedUtc.Value.Year,
                                                      Month = gr.CreatedUtc.Value.Month
                                                  })
                                   .Select(g => new YearAndMonthKeyResult
                                   {
                                       Key = g.Key,
                                       Average = g.Average(av => av.MessageCounts)
                                   })
                                   .ToList();

                    // Extends until to the later of now and the newest month with data, but only
                    // for a predefined range.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count() != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    //Fill all days
                    from = new DateTime(from.Year, from.Month, 1);
                    // Both ends are pinned to the first of the month, so AddMonths steps land
                    // exactly on each month start and the last month is included.
                    until = new DateTime(until.Year, until.Month, 1);
                    while (from <= until)
                    {
                        // A month without tickets gives null, which keeps a gap in the series.
                        double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == from.Year && w.Key.Month == from.Month)?.Average;

                        // Title is the year and the month number, for example "2023, 7".
                        model.NewTickets.Add(new GraphRow
                                             {
                                                 DateTime = new DateTime(from.Year, from.Month, 1, 0, 0, 0),
                                                 Title = string.Concat(from.Year.ToString(), ", ", from.Month.ToString()),
                                                 Number2 = avarage
                                             });

                        // Advances one calendar month. Since every step is on day 1, no
                        // month-length clamping can skip a month.
                        from = from.AddMonths(1);
                    }

                    break;
                }
		        case HistoryTimePeriodType.Quarter:
                {
                    // The quarter key is the month divided by three, rounded up. For example,
                    // month 5 gives 1.67, which rounds up to quarter 2.
                    List<YearAndQuarterKeyResult> datesGrouped = tickets
                                   .Select(sl => new
                                                 {
                                                     CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),
                                                     
                                                     MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                 })
                                   .GroupBy(gr => new YearAndQuarterKey
                                                  {
                                                      Year = gr.CreatedUtc.Value.Year,
                                                      Quarter = Math.Ceiling(gr.CreatedUtc.Value.Month / 3f)
                                                  })
                                   .Select(g => new YearAndQuarterKeyResult
                                   {
                                       Key = g.Key,
                                       Average = g.Average(av => av.MessageCounts)
                                   })
                                   .ToList();

                    // Extends until to the later of now and the newest quarter key, but only for a
                    // predefined range.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    //Fill all days
                    from = new DateTime(from.Year, from.Month, 1);
                    // Pinning both ends to day 1 lets the monthly walk reach every month through
                    // the last one.
                    until = new DateTime(until.Year, until.Month, 1);

                    // Starts at -1 so the first month visited always emits a row.
                    int lastQuarterNumber = -1;
                    // Quarter of the first month, computed the same way as the SQL key so the
                    // lookup below can match it.
                    int quarterNumber = Convert.ToInt32(Math.Ceiling(from.Month / 3f));
                    
                    // Steps month by month but emits only when the quarter number changes, giving
                    // one row per quarter.
                    while (from <= until)
                    {
                        if (lastQuarterNumber != quarterNumber)
                        {
                            // Matches the bucket on both year and quarter, because quarter numbers
                            // repeat every year.
                            double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == from.Year && w.Key.Quarter == quarterNumber)?.Average;

                            // Row date is the first month of the quarter. For example, quarter 2
                            // gives (2 - 1) * 3 + 1 = 4, which is April 1.
                            model.NewTickets.Add(new GraphRow()
                                                 {
                                                     DateTime = new DateTime(from.Year, (quarterNumber - 1) * 3 + 1, 1, 0, 0, 0),
                                                     Title = string.Concat(from.Year.ToString(), "/", quarterNumber.ToString(), "Q"),
                                                     Number2 = avarage
                                                 });

                            // Remembering the emitted quarter stops the next two months of that
                            // quarter from adding duplicate rows.
                            lastQuarterNumber = quarterNumber;
                        }

                        from = from.AddMonths(1);
                        // Recomputed after each month so a new quarter is detected on its first
                        // month, including the step from December to January.
                        quarterNumber = Convert.ToInt32(Math.Ceiling(from.Month / 3f));
                    }

                    break;
                }
		        case HistoryTimePeriodType.Year:
                {
                    // Averages reply counts per calendar year of the shifted creation time.
                    List<YearKeyResult> datesGrouped = tickets
                                   .Select(sl => new
                                                 {
                                                     CreatedUtc = SqlFunctions.DateAdd(datepartHour, offset.TotalSeconds, sl.CreatedUTC),

                                                     MessageCounts = sl.TicketMessages.OfType<TicketUserMessage>().Count(wh => !wh.Private && !wh.FirstMessage && wh.UserProviderKey != wh.Ticket.SubmitterKey)
                                                 })
                                   .GroupBy(gr => new YearKey
                                                  {
                                                      Year = gr.CreatedUtc.Value.Year
                                                  })
                                   .Select(g => new YearKeyResult
                                   {
                                       Key = g.Key,
                                       Average = g.Average(av => av.MessageCounts)
                                   })
                                   .ToList();

                    // Extends until to the later of now and the newest year with data, but only
                    // for a predefined range.
                    if (settings.TimeFilter.TimeSource == TimeSourceType.Predefined)
                    {
                        if(datesGrouped != null && datesGrouped.Count != 0)
                        {
                            dates.Add(datesGrouped.Max(mx => mx.Key.DateTime));
                        }

                        until = dates.Max();
                    }

                    //Fill all days
                    from = new DateTime(from.Year, 1, 1);
                    // Both ends are set to January 1, so the yearly loop includes the final year
                    // even if until fell mid-year.
                    until = new DateTime(until.Year, 1, 1);
                    while (from <= until)
                    {
                        // A year with no tickets yields a null average for that row.
                        double? avarage = datesGrouped?.FirstOrDefault(w => w.Key.Year == from.Year)?.Average;

                        model.NewTickets.Add(new GraphRow()
                                             {
                                                 DateTime = new DateTime(from.Year, 1, 1, 0, 0, 0),
                                                 Title = from.Year.ToString(),
                                                 Number2 = avarage
                                             });

                        // Advances one year at a time until the last year has been added.
                        from = from.AddYears(1);
                    }

                    break;
                }
	        }
        }
    }
}
