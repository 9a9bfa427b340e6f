/*
 * Builds the data for a dashboard chart of new tickets counted per source over time.
 * NewTicketsBySources reads the item's serialized settings and narrows the ticket query with the
 * ticket filter and the time filter. For the chosen period length, the database shifts creation
 * times into local time, groups them by period and source, and counts them. The grouped rows are
 * then walked period by period from the start to the end of the range. The model gets one point
 * per period, empty periods included, plus the list of every source seen.
 */
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Net.Mail;
using System.Security.Policy;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Results;
using System.Web.Http.ValueProviders;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
	public partial class DashboardController : Controller
	{
		#region private methods

		/// <summary>
		/// Fills model in place: model.Settings is replaced, and points and sources are appended to
		/// model.GroupBySource and model.Sources, so both must already exist. An unrecognised Group
		/// value leaves both lists untouched.
		/// </summary>
		private void NewTicketsBySources(Requestor.Domain.Model.Entities.DashboardItem dashboardItem, ref DashboardItemModel model)
		{
			DateTime from;
			DateTime until;
			// Candidates for the end of a predefined range. It gets the current local time here
			// and the newest grouped period later, so every Max() over it in the predefined
			// branches has at least one element.
			List<DateTime> listOfMaxes = new List<DateTime>() { };
			var ticketsQuery = _ticketService.Query();

			var dashbSettings = DeserializeNewTicketBySourceSettings(dashboardItem.Settings);

			model.Settings = dashbSettings;
			if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
			{
				// The signed-in user's time zone is used when there is one; otherwise the
				// configured default applies.
				listOfMaxes.Add(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone));
			}

			// The ticket filter goes on first. TimesWhere then adds the date limits and hands the
			// range bounds back through from and until.
			ticketsQuery = TicketFilterModelWhere(dashbSettings.TicketFilterModel, ticketsQuery);

			TimesWhere(dashbSettings.TimeFilter, ref ticketsQuery, out from, out until);
			// A single offset, taken for the end of the range, is applied to every ticket in the
			// queries below. It turns stored UTC creation times into the local times the period
			// buckets are built from.
			TimeSpan offset = GetOffsetForUntil(until);

			switch (dashbSettings.Group)
			{
				case HistoryTimePeriodType.Hour:
					// Nothing runs in the database until ToList. Grouping by period and source
					// gives one row per source per local hour, with its ticket count.
					var ticketsQ1 = ticketsQuery
										// First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year, Month, Day, Hour and get Count
										.GroupBy(gr => new YearAndMonthAndDayAndHourSourceKey()
										{
											Year = gr.Created.Value.Year,
											Month = gr.Created.Value.Month,
											Day = gr.Created.Value.Day,
											Hour = gr.Created.Value.Hour,
											Source = gr.Source
										})
										.Select(g => new YearAndMonthAndDayAndHourSourceResult()
										{
											Key = g.Key,
											Count = g.Count()
										});

					var ticketHoursGrouped = ticketsQ1.ToList();

					// For predefined ranges the chart ends at the later of now and the newest hour
					// that has tickets, so the axis reaches the current hour even without recent
					// tickets.
					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketHoursGrouped != null && ticketHoursGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketHoursGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}

					// Both ends are cut to the whole hour so the loop steps on the same boundaries
					// as the keys; for example, 09:45 and 12:10 become 09:00 and 12:00, and the
					// loop adds four points: 9, 10, 11 and 12.
					from = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0);
					until = new DateTime(until.Year, until.Month, until.Day, until.Hour, 0, 0);

					// Every hour in the range gets a point, even one with no tickets, so the chart
					// has no gaps.
					while (from <= until)
					{
						// Matches only rows whose Key.DateTime equals the truncated hour held in
						// from.
						var tg = ticketHoursGrouped?.Where(cnt => cnt.Key.DateTime == from);

						var dateTimePoint = new GroupBySource()
						{
							DateTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0),
							Title = $"{from.ToShortDateString()} {from.Hour} H"
						};

						model.GroupBySource.Add(dateTimePoint);

						if (tg != null && tg.Any())
						{
							foreach (var tgItem in tg)
							{
								// Sources gathers each distinct source across all points, in the
								// order it is first met.
								if (!model.Sources.Contains(tgItem.Key.Source))
								{
									model.Sources.Add(tgItem.Key.Source);
								}

								// The grouping key includes the source, so within one period each
								// source comes back in one row and is added to the point's Sources
								// once.
								dateTimePoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
							}
						}

						from = from.AddHours(1);
					}
					break;

				case HistoryTimePeriodType.Day:
					// Same pipeline as the hourly case, with the hour left out of the key, so each
					// row is one source's count for one local day.
					var ticketsQ2 = ticketsQuery
										// First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year, Month, Day and get Count
										.GroupBy(gr => new YearAndMonthAndDaySourceKey()
										{
											Year = gr.Created.Value.Year,
											Month = gr.Created.Value.Month,
											Day = gr.Created.Value.Day,
											Source = gr.Source
										})
										.Select(g => new YearAndMonthAndDaySourceKeyResult()
										{
											Key = g.Key,
											Count = g.Count()
										});

					var ticketDaysGrouped = ticketsQ2.ToList();

					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketDaysGrouped != null && ticketDaysGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketDaysGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}

					// Ends are cut to midnight, and the loop then adds one point per calendar day
					// up to and including the day of until.
					from = new DateTime(from.Year, from.Month, from.Day);
					until = new DateTime(until.Year, until.Month, until.Day);


					while (from <= until)
					{
						var tg = ticketDaysGrouped?.Where(cnt => cnt.Key.DateTime == from);

						var dateTimePoint = new GroupBySource()
						{
							DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
							Title = from.ToShortDateString()
						};

						model.GroupBySource.Add(dateTimePoint);

						if (tg != null && tg.Any())
						{
							foreach (var tgItem in tg)
							{
								if (!model.Sources.Contains(tgItem.Key.Source))
								{
									model.Sources.Add(tgItem.Key.Source);
								}

								dateTimePoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
							}
						}

						from = from.AddDays(1);
					}
					break;

				case HistoryTimePeriodType.Week:
					// Weeks follow ISO-8601: the week part is ISO_WEEK, and the year comes from
					// the creation date shifted by a number of days derived from its ISO week, so
					// it pairs with that week number. The loop below matches rows with
					// GetIso8601Year and GetIso8601WeekOfYear, so both sides must agree on which
					// year a week belongs to.
					var ticketsQ3 = ticketsQuery
										// First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year and Week and get Count
										.GroupBy(gr0 => new YearAndWeekSourceKey()
										{
											Year = SqlFunctions.DatePart("YEAR", SqlFunctions.DateAdd("DAY", 26 - (double)SqlFunctions.DatePart("isoww", gr0.Created).Value, gr0.Created)).Value,
											Week = SqlFunctions.DatePart("ISO_WEEK", gr0.Created.Value),
											Source = gr0.Source
										})
										.Select(g => new YearAndWeekSourceKeyResult()
										{
											Key = g.Key,
											Count = g.Count()
										});

					var ticketWeeksGrouped = ticketsQ3.ToList();

					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketWeeksGrouped != null && ticketWeeksGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketWeeksGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}

					from = new DateTime(from.Year, from.Month, from.Day);
					until = new DateTime(until.Year, until.Month, until.Day);
					// -1 is never a week number, so the first day of the loop always adds a point.
					var lastWeekNumber = -1;

					// Walks back a day at a time until the week number changes, then one day
					// forward. This leaves from on the first day of its week as
					// GetIso8601WeekOfYear counts it; if that day was three days earlier, the loop
					// steps back four times and forward once.
					var weekNumber = Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601WeekOfYear(from);
					while (weekNumber == Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601WeekOfYear(from))
						from = from.AddDays(-1);

					from = from.AddDays(1);

					// Advances one day at a time but adds a point only when the week number
					// differs from the last one. The result is one point per week, dated to the
					// week's first day.
					while (from <= until)
					{
						if (lastWeekNumber != weekNumber)
						{
							// The ISO year is used rather than from.Year because days at the turn
							// of the year can belong to a week of the neighbouring year.
							int year = Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601Year(from);
							// The Where below is evaluated lazily when tg is enumerated; the local
							// copy keeps the filter tied to this week's number.
							var currentWeekNumber = weekNumber;
							var tg = ticketWeeksGrouped?.Where(ss => ss.Key.Week == currentWeekNumber && ss.Key.Year == year);

							var weekPoint = new GroupBySource()
							{
								DateTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0),
								Title = $"{year.ToString()}/{currentWeekNumber.ToString()}"
							};

							model.GroupBySource.Add(weekPoint);

							if (tg != null && tg.Any())
							{
								foreach (var tgItem in tg)
								{
									if (!model.Sources.Contains(tgItem.Key.Source))
									{
										model.Sources.Add(tgItem.Key.Source);
									}
									weekPoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
								}
							}
							lastWeekNumber = weekNumber;

						}
						from = from.AddDays(1);
						weekNumber = Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601WeekOfYear(from);
					}
					break;

				case HistoryTimePeriodType.Month:
					// One row per source per local month of creation.
					var ticketsQ4 = ticketsQuery
										// First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year, Month and Source and get Count
										.GroupBy(gr => new YearAndMonthSourceKey()
										{
											Year = gr.Created.Value.Year,
											Month = gr.Created.Value.Month,
											Source = gr.Source
										})
										.Select(g => new YearAndMonthSourceKeyResult()
										{
											Key = g.Key,
											Count = g.Count(),
										});

					var ticketMonthsGrouped = ticketsQ4.ToList();

					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketMonthsGrouped != null && ticketMonthsGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketMonthsGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}

					// Both ends are moved to the first of their month so AddMonths steps land
					// exactly on until. Rows are matched by Key.Month and Key.Year rather than by
					// a DateTime.
					from = new DateTime(from.Year, from.Month, 1);
					until = new DateTime(until.Year, until.Month, 1);

					while (from <= until)
					{
						var tg = ticketMonthsGrouped?.Where(cnt => cnt.Key.Month == from.Month && cnt.Key.Year == from.Year);

						var monthsPoint = new GroupBySource()
						{
							DateTime = new DateTime(from.Year, from.Month, 1, 0, 0, 0),
							Title = from.Year.ToString() + ", " + from.Month.ToString()
						};

						model.GroupBySource.Add(monthsPoint);

						if (tg != null && tg.Any())
						{
							foreach (var tgItem in tg)
							{
								if (!model.Sources.Contains(tgItem.Key.Source))
								{
									model.Sources.Add(tgItem.Key.Source);
								}

								monthsPoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
							}
						}

						from = from.AddMonths(1);
					}
					break;

				case HistoryTimePeriodType.Quarter:
					// The quarter is the month divided by three, rounded up: month 5 gives 5/3 ≈
					// 1.67, so quarter 2.
					var ticketsQ5 = ticketsQuery
										// First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year, Quarter and get Count
										.GroupBy(gr => new YearAndQuarterSourceKey()
										{
											Year = gr.Created.Value.Year,
											Quarter = Math.Ceiling(gr.Created.Value.Month / 3f),
											Source = gr.Source
										})
										.Select(g => new YearAndQuarterSourceKeyResult()
										{
											Key = g.Key,
											Count = g.Count(),
										});

					var ticketQuartersGrouped = ticketsQ5.ToList();

					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketQuartersGrouped != null && ticketQuartersGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketQuartersGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}


					// Walks the range month by month like the monthly case but adds a point only
					// when the month enters a new quarter. Starting in month 2 gives a Q1 point at
					// month 2, then a Q2 point at month 4.
					from = new DateTime(from.Year, from.Month, 1);
					until = new DateTime(until.Year, until.Month, 1);
					int lastQuarterNumber = -1;
					var quarterNumber = Convert.ToInt32(Math.Ceiling(Convert.ToInt32(from.Month) / 3.0));
					while (from <= until)
					{
						if (lastQuarterNumber != quarterNumber)
						{
							var tg = ticketQuartersGrouped?.Where(ss => ss.Key.Quarter == quarterNumber && ss.Key.Year == from.Year);

							// The title is the year, a slash, the quarter number and the letter Q.
							var quartersPoint = new GroupBySource()
							{
								Title = from.Year.ToString() + "/" + quarterNumber.ToString() + "Q"
							};

							model.GroupBySource.Add(quartersPoint);

							if (tg != null && tg.Any())
							{
								foreach (var tgItem in tg)
								{
									if (!model.Sources.Contains(tgItem.Key.Source))
									{
										model.Sources.Add(tgItem.Key.Source);
									}

									quartersPoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
								}
							}
							lastQuarterNumber = quarterNumber;
						}
						from = from.AddMonths(1);
						quarterNumber = Convert.ToInt32(Math.Ceiling(Convert.ToInt32(from.Month) / 3.0));
					}

					break;

				case HistoryTimePeriodType.Year:
					// One row per source per local year of creation.
					var ticketsQ6 = ticketsQuery
									    // First stage: save Source with modified Created - application works with local Date values but in DB Standard UTC.
										.Select(x => new
										{
											Source = x.TicketSource,
											Created = SqlFunctions.DateAdd("second", offset.TotalSeconds, x.CreatedUTC),
										})
										// Second stage: create hierarchical group for Year and Source and get Count
										.GroupBy(gr => new YearSourceKey()
										{
											Year = gr.Created.Value.Year,
											Source = gr.Source
										})
										.Select(g => new YearSourceKeyResult()
										{
											Key = g.Key,
											Count = g.Count()
										});

					var ticketYearsGrouped = ticketsQ6.ToList();

					if (dashbSettings.TimeFilter.TimeSource == TimeSourceType.Predefined)
					{
						if (ticketYearsGrouped != null && ticketYearsGrouped.Count > 0)
						{
							listOfMaxes.Add(ticketYearsGrouped.Max(mx => mx.Key.DateTime));
						}

						until = listOfMaxes.Max();
					}

					// Both ends are moved to the first of January, so the loop adds one point per
					// year up to the year of until.
					from = new DateTime(from.Year, 1, 1);
					until = new DateTime(until.Year, 1, 1);

					while (from <= until)
					{
						var tg = ticketYearsGrouped?.Where(cnt => cnt.Key.Year == from.Year);

						var yearsPoint = new GroupBySource()
						{
							DateTime = new DateTime(from.Year, 1, 1, 0, 0, 0),
							Title = from.Year.ToString()
						};

						model.GroupBySource.Add(yearsPoint);

						if (tg != null && tg.Any())
						{
							foreach (var tgItem in tg)
							{
								if (!model.Sources.Contains(tgItem.Key.Source))
								{
									model.Sources.Add(tgItem.Key.Source);
								}

								yearsPoint.Sources.Add(tgItem.Key.Source, tgItem.Count);
							}
						}

						from = from.AddYears(1);
					}

					break;

				// Any other Group value builds no points; only Settings is set on the model.
				default:
					break;
			}
		}
		#endregion
	}
}
