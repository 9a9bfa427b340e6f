/*
 * Serves the JSON behind the report charts. Each POST action starts from the tickets of
 * ITicketService and narrows them to the posted period, then groups and counts them per chart.
 * Most actions narrow by creation time through Created; OperatorsAndTicketsData narrows by solved
 * time instead. Period turns a DatePeriodEnum into a half-open window of the server's local days,
 * and Utc converts that window to UTC. With no filter posted, no date condition is added. The
 * actions that compare deadlines capture one UtcNow, so every unsolved incident is judged against
 * the same instant.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    /// <summary>
    /// The data of 010's report partials of the area (_IncidentsEscalations, _IncidentsServices,
    /// _IncidentsSLA, _OperatorsAndEscalations, _OperatorsAndTickets, _OperatorsTakingFromQueues,
    /// _OperatorsSLA), which post to Url.Action("...Data", "Reports") from the area: the tickets'
    /// counts, over the tickets created (solved, for the solved tickets) in the posted period
    /// (DatePeriodEnum; all without one). 1st line support is the solver, 2nd line the operator a
    /// ticket was escalated to.
    /// </summary>
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class ReportsController : Controller
    {
        /// <summary>
        /// An incident or service request counts in the queue chart of
        /// OperatorsTakingFromQueuesData when any of its state logs holds one of these two states.
        /// </summary>
        private static readonly TicketStateEnum[] QueueStates = { TicketStateEnum.IncidentInQueue, TicketStateEnum.ServiceRequestInQueue };

        private readonly ITicketService _ticketService;

        public ReportsController(ITicketService ticketService)
        {
            _ticketService = ticketService;
        }

        [HttpPost]
        public JsonResult IncidentsEscalationsData(DatePeriodEnum? dateFilter)
        {
            // The query stays deferred, so each Count below runs as its own query; for example, 40
            // incidents of which 6 are escalated give TotalIncidents 40 and
            // TotalIncidentsEscalatated 6.
            var incidents = Created(Incidents(), dateFilter);
            return Json(new { TotalIncidents = incidents.Count(), TotalIncidentsEscalatated = incidents.Count(wh => wh.FunctionEscalatedTo2ndLineSupport) });
        }

        [HttpPost]
        public JsonResult IncidentsServicesData(DatePeriodEnum? dateFilter)
        {
            var incidents = Created(Incidents(), dateFilter);
            // Slices are keyed by service name, so two services sharing a name merge into one
            // slice; largest first. ToList runs the query once, and the total on the next line is
            // the sum of the slices, so it always matches the chart.
            var chart = incidents.GroupBy(gr => gr.Service.Name).Select(sl => new { label = sl.Key, value = sl.Count() }).OrderByDescending(or => or.value).ToList();
            return Json(new { TotalIncidents = chart.Sum(sm => sm.value), IncidentsServicesChart = chart });
        }

        [HttpPost]
        public JsonResult IncidentsSlaData(DatePeriodEnum? dateFilter)
        {
            // Captured once so that every unsolved incident below is compared with the same
            // instant.
            var now = DateTime.UtcNow;
            // AfterDeadline is false without a deadline; otherwise the solve time, or now if
            // unsolved, must be strictly later. With a 10:00 deadline, a solve at 09:30 or exactly
            // at 10:00 is on time, and an incident still open at 11:00 is late. ToList
            // materialises the rows so the groupings below run in memory.
            var incidents = Created(Incidents(), dateFilter)
                .Select(sl => new { sl.Priority, CustomerName = sl.Customer.Name, AfterDeadline = sl.DeadlineUTC != null && (sl.MarkedAsSolvedUTC ?? now) > sl.DeadlineUTC }).ToList();
            // Incidents without a priority count in the totals and the customer chart but are left
            // out of the priority chart. Priorities run from the highest enum value down, with
            // labels from Languages.GetText; customers are sorted by name.
            return Json(new
            {
                TotalIncidents = incidents.Count,
                TotalIncidentsAfterDeadline = incidents.Count(ct => ct.AfterDeadline),
                IncidentsSlaPrioritiesChart = incidents.Where(wh => wh.Priority != null).GroupBy(gr => gr.Priority.Value).OrderByDescending(or => or.Key)
                    .Select(sl => new { priority = Languages.GetText(sl.Key), beforeDeadline = sl.Count(ct => !ct.AfterDeadline), afterDeadline = sl.Count(ct => ct.AfterDeadline) }).ToList(),
                IncidentsSlaCustomersChart = incidents.GroupBy(gr => gr.CustomerName).OrderBy(or => or.Key)
                    .Select(sl => new { customerName = sl.Key, beforeDeadline = sl.Count(ct => !ct.AfterDeadline), afterDeadline = sl.Count(ct => ct.AfterDeadline) }).ToList()
            });
        }

        /// <summary>
        /// The escalated incidents, by the operator who solved them before the escalation.
        /// </summary>
        [HttpPost]
        public JsonResult OperatorsAndEscalationsData(DatePeriodEnum? dateFilter)
        {
            // Only escalated incidents that have a solver are counted. Bars are keyed by the
            // solver's full name, so two solvers with the same full name share a bar, and the bars
            // are ordered by count, largest first.
            var chart = Created(Incidents(), dateFilter).Where(wh => wh.FunctionEscalatedTo2ndLineSupport && wh.SolverKey != null)
                .GroupBy(gr => gr.SolverFullName).Select(sl => new { category = sl.Key, incidents = sl.Count() }).OrderByDescending(or => or.incidents).ToList();
            return Json(new { TotalTickets1 = chart.Sum(sm => sm.incidents), OperatorsAndTicketsChart1 = chart });
        }

        /// <summary>
        /// The tickets solved in the period: those not escalated by their solver (1st line), the
        /// escalated incidents by the operator they were escalated to (2nd line).
        /// </summary>
        [HttpPost]
        public JsonResult OperatorsAndTicketsData(DatePeriodEnum? dateFilter)
        {
            // All ticket types are included, and tickets never marked as solved are left out even
            // when no date filter is posted.
            var solved = _ticketService.Query().Where(wh => wh.MarkedAsSolvedUTC != null);
            if (dateFilter.HasValue)
            {
                // The window is half-open, so a ticket solved exactly at untilUtc falls into the
                // next period.
                var period = Period(dateFilter.Value);
                var fromUtc = period.Item1;
                var untilUtc = period.Item2;
                solved = solved.Where(wh => wh.MarkedAsSolvedUTC >= fromUtc && wh.MarkedAsSolvedUTC < untilUtc);
            }
            // Covers tickets that were not escalated and have a solver, one row per solver full
            // name with a count per ticket type. A ticket of a type outside these four columns
            // would appear in no column and not in TotalTickets1.
            var chart1 = solved.Where(wh => !wh.FunctionEscalatedTo2ndLineSupport && wh.SolverKey != null).GroupBy(gr => gr.SolverFullName)
                .Select(sl => new
                {
                    category = sl.Key,
                    endUserTickets = sl.Count(ct => ct.TicketType == TicketTypeEnum.EndUserTicket),
                    incidents = sl.Count(ct => ct.TicketType == TicketTypeEnum.Incident),
                    serviceRequests = sl.Count(ct => ct.TicketType == TicketTypeEnum.ServiceRequest),
                    problems = sl.Count(ct => ct.TicketType == TicketTypeEnum.Problem)
                }).OrderBy(or => or.category).ToList();
            // Only escalated incidents with an escalation key are counted, keyed by that
            // operator's full name. Escalated tickets of other types therefore appear in neither
            // chart.
            var chart2 = solved.Where(wh => wh.TicketType == TicketTypeEnum.Incident && wh.FunctionEscalatedTo2ndLineSupport && wh.Escalated2ndLineSupportKey != null)
                .GroupBy(gr => gr.Escalated2ndLineSupportFullName).Select(sl => new { category = sl.Key, incidents = sl.Count() }).OrderBy(or => or.category).ToList();
            // TotalTickets1 adds the four columns of every row; for example, a row of 2, 3, 1 and
            // 0 contributes 6.
            return Json(new
            {
                TotalTickets1 = chart1.Sum(sm => sm.endUserTickets + sm.incidents + sm.serviceRequests + sm.problems),
                TotalTickets2 = chart2.Sum(sm => sm.incidents),
                OperatorsAndTicketsChart1 = chart1,
                OperatorsAndTicketsChart2 = chart2
            });
        }

        /// <summary>
        /// The incidents and service requests taken from the queue by their solver (1st line), the
        /// incidents taken from the escalation queue (2nd line).
        /// </summary>
        [HttpPost]
        public JsonResult OperatorsTakingFromQueuesData(DatePeriodEnum? dateFilter)
        {
            // Narrows by creation time over every ticket type; both charts share this query.
            var tickets = Created(_ticketService.Query(), dateFilter);
            // A ticket counts when any state log entry holds a queue state, at any time. The count
            // is credited to the ticket's current solver, and only incidents and service requests
            // with a solver key take part.
            var chart1 = tickets.Where(wh => (wh.TicketType == TicketTypeEnum.Incident || wh.TicketType == TicketTypeEnum.ServiceRequest) && wh.SolverKey != null
                    && wh.TicketStateLogs.Any(an => QueueStates.Contains(an.TicketState)))
                .GroupBy(gr => gr.SolverFullName)
                .Select(sl => new { category = sl.Key, incidents = sl.Count(ct => ct.TicketType == TicketTypeEnum.Incident), serviceRequests = sl.Count(ct => ct.TicketType == TicketTypeEnum.ServiceRequest) })
                .OrderBy(or => or.category).ToList();
            // Uses the escalation key and an InQueue escalation log entry, but does not check
            // FunctionEscalatedTo2ndLineSupport, unlike OperatorsAndTicketsData.
            var chart2 = tickets.Where(wh => wh.TicketType == TicketTypeEnum.Incident && wh.Escalated2ndLineSupportKey != null
                    && wh.TicketStateEscalationLogs.Any(an => an.TicketEscalationState == TicketEscalationStateEnum.InQueue))
                .GroupBy(gr => gr.Escalated2ndLineSupportFullName).Select(sl => new { category = sl.Key, incidents = sl.Count() }).OrderBy(or => or.category).ToList();
            // Each total is the sum of its chart's rows, so the totals always match the bars.
            return Json(new
            {
                TotalTickets1 = chart1.Sum(sm => sm.incidents + sm.serviceRequests),
                TotalTickets2 = chart2.Sum(sm => sm.incidents),
                OperatorsAndTicketsChart1 = chart1,
                OperatorsAndTicketsChart2 = chart2
            });
        }

        /// <summary>
        /// The incidents with a solver, by solver: solved before or after their deadline (unsolved
        /// ones past it count as after), escalated or not.
        /// </summary>
        [HttpPost]
        public JsonResult OperatorsSlaData(DatePeriodEnum? dateFilter)
        {
            // Captured once so that every unsolved incident is judged against the same instant.
            var now = DateTime.UtcNow;
            // Incidents without a solver key are dropped here, so both totals cover only incidents
            // with a solver. The two totals add up to the list's count.
            var incidents = Created(Incidents(), dateFilter).Where(wh => wh.SolverKey != null)
                .Select(sl => new { sl.SolverFullName, Escalated = sl.FunctionEscalatedTo2ndLineSupport, AfterDeadline = sl.DeadlineUTC != null && (sl.MarkedAsSolvedUTC ?? now) > sl.DeadlineUTC }).ToList();
            // The four counts per solver exclude one another and add up to that solver's
            // incidents. For example, 5 incidents, of which 1 is late and escalated, 2 are late
            // and not escalated and 2 are on time and not escalated, give 2, 1, 2 and 0.
            return Json(new
            {
                TotalIncidentsHandledWithinSLA = incidents.Count(ct => !ct.AfterDeadline),
                TotalIncidentsNotHandledWithinSLA = incidents.Count(ct => ct.AfterDeadline),
                OperatorsSlaChart = incidents.GroupBy(gr => gr.SolverFullName).OrderBy(or => or.Key).Select(sl => new
                {
                    category = sl.Key,
                    afterDeadlineNotEscalated = sl.Count(ct => ct.AfterDeadline && !ct.Escalated),
                    afterDeadlineEscalated = sl.Count(ct => ct.AfterDeadline && ct.Escalated),
                    beforeDeadlineNotEscalated = sl.Count(ct => !ct.AfterDeadline && !ct.Escalated),
                    beforeDeadlineEscalated = sl.Count(ct => !ct.AfterDeadline && ct.Escalated)
                }).ToList()
            });
        }

        /// <summary>
        /// The deferred base query of the incident-only reports; callers add their own conditions
        /// before it runs.
        /// </summary>
        private IQueryable<Ticket> Incidents()
        {
            return _ticketService.Query().Where(wh => wh.TicketType == TicketTypeEnum.Incident);
        }

        /// <summary>
        /// A null filter returns the query unchanged, which means all time. Otherwise it keeps the
        /// tickets created in the half-open window [from, until).
        /// </summary>
        private static IQueryable<Ticket> Created(IQueryable<Ticket> query, DatePeriodEnum? dateFilter)
        {
            if (!dateFilter.HasValue)
            {
                return query;
            }
            var period = Period(dateFilter.Value);
            var fromUtc = period.Item1;
            var untilUtc = period.Item2;
            return query.Where(wh => wh.CreatedUTC >= fromUtc && wh.CreatedUTC < untilUtc);
        }

        /// <summary>
        /// The period's bounds in UTC, from the server's local days, as the ticket views' date
        /// rules count them (the week starting on the culture's first day).
        /// </summary>
        private static Tuple<DateTime, DateTime> Period(DatePeriodEnum period)
        {
            // DateTime.Today is the server's local date, so the periods follow the server's time
            // zone, not the user's.
            var today = DateTime.Today;
            // Steps back to the culture's first day of the week. With Monday first and today a
            // Sunday, (0 - 1 + 7) % 7 = 6 days back; on a Monday the step is 0. The + 7 keeps the
            // operand non-negative, because C#'s % keeps the sign of the dividend.
            var week = today.AddDays(-(((int)today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            var month = new DateTime(today.Year, today.Month, 1);
            var year = new DateTime(today.Year, 1, 1);
            // The default branch catches every value not listed, so any other DatePeriodEnum value
            // gets the previous calendar year.
            switch (period)
            {
                case DatePeriodEnum.Today: return Utc(today, today.AddDays(1));
                case DatePeriodEnum.Yesterday: return Utc(today.AddDays(-1), today);
                case DatePeriodEnum.ThisWeek: return Utc(week, week.AddDays(7));
                case DatePeriodEnum.ThisMonth: return Utc(month, month.AddMonths(1));
                case DatePeriodEnum.ThisYear: return Utc(year, year.AddYears(1));
                case DatePeriodEnum.PreviousWeek: return Utc(week.AddDays(-7), week);
                case DatePeriodEnum.PreviousMonth: return Utc(month.AddMonths(-1), month);
                default: return Utc(year.AddYears(-1), year);
            }
        }

        /// <summary>
        /// DateTime.Today has Kind Local, so ToUniversalTime applies the server's offset. Each
        /// bound is converted on its own, so a daylight-saving change inside the window gives each
        /// bound its own offset.
        /// </summary>
        private static Tuple<DateTime, DateTime> Utc(DateTime from, DateTime until)
        {
            return Tuple.Create(from.ToUniversalTime(), until.ToUniversalTime());
        }
    }
}
