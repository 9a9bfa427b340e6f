using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using LinqKit;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Reports;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    /// <summary>
    /// The services of the custom reports and what the report actions share: turning report
    /// conditions into view rules, the sort of grouped reports and the periods of time reports.
    /// </summary>
    public partial class CustomController : Controller
    {
        private readonly IReportService _reportService;
        private readonly ITicketService _ticketService;
        private readonly ISlaService _slaService;
        private readonly ICustomerService _customerService;
        private readonly IUnitOfWork _unitOfWork;

        public CustomController(IReportService reportService, ITicketService ticketService, ISlaService slaService,
            ICustomerService customerService, IUnitOfWork unitOfWork)
        {
            _reportService = reportService;
            _ticketService = ticketService;
            _slaService = slaService;
            _customerService = customerService;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Sort of a grouped report by its column: the group members ReportService.GroupReport keys
        /// the groups by (the sort runs on the grouped rows). Columns without an entry leave the
        /// groups unsorted.
        /// </summary>
        private readonly Dictionary<ColumnFieldEnum, string> sort = new Dictionary<ColumnFieldEnum, string>
        {
            { ColumnFieldEnum.Service, "Key.ServiceName" },
            { ColumnFieldEnum.Customer, "Key.CustomerName" },
            { ColumnFieldEnum.ReportedBy, "Key.SubmitterFullName" },
            { ColumnFieldEnum.TicketState, "Key.TicketState" },
            { ColumnFieldEnum.Operator, "Key.SolverFullName" },
            { ColumnFieldEnum.Specialist, "Key.Escalated2ndLineSupportFullName" },
            { ColumnFieldEnum.TicketType, "Key.TicketType" },
            { ColumnFieldEnum.TicketSource, "Key.TicketSource" }
        };

        /// <summary>
        /// A report condition as the view rule the ticket query understands: the same field,
        /// operator and record, with the condition's value as the rule's only value.
        /// </summary>
        private ViewRule ReportCondition2ViewRule(ReportCondition condition)
        {
            return new ViewRule
            {
                IsAND = condition.IsAND,
                Index = condition.Index,
                RuleField = condition.Field,
                RuleOperator = condition.Operator,
                CustomFieldId = condition.CustomFieldId,
                CustomField = condition.CustomField,
                CustomFormFieldId = condition.CustomFormFieldId,
                CustomFormField = condition.CustomFormField,
                SlaId = condition.SlaId,
                Sla = condition.Sla,
                PriorityId = condition.PriorityId,
                Priority = condition.Priority,
                CategoryId = condition.CategoryId,
                Category = condition.Category,
                PortalId = condition.PortalId,
                Portal = condition.Portal,
                ViewRuleValues = new List<ViewRuleValue>
                {
                    new ViewRuleValue
                    {
                        RuleValueInt = condition.ValueInt,
                        RuleValueLong = condition.ValueLong,
                        RuleValueString = condition.ValueString,
                        RuleValueDateTime = condition.ValueDateTime,
                        RuleValueDecimal = condition.ValueDecimal,
                        RuleValueBoolean = condition.ValueBoolean,
                        RuleValueSpecial = condition.ValueSpecial
                    }
                }
            };
        }

        #region Time report

        /// <summary>
        /// Fills a time report: the tickets counted per period of report.LineGraphType by when they
        /// were created, closed and solved (one row per period that has any, with the report's
        /// columns), and every period from the first ticket to now.
        /// </summary>
        private void FillModeForTimeGraph(Report report, ReportShowModel model, IQueryable<TicketListResult> query)
        {
            var columns = report.ReportColumns.ToList();
            var timeZone = MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone;
            var now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // Stored times are UTC; the offset moves them to the user's clock inside the query.
            var offsetSeconds = GetOffsetForUntil(now).TotalSeconds;

            // A customer column counts per customer in this order (see ReportExtensions.SelectColumnsForTime).
            model.AllCustomers = _customerService.GetAll();

            model.TicketsGroupList = GroupByPeriod(query.Select(sl => sl.ticket), tc => tc.CreatedUTC, report.LineGraphType, offsetSeconds, columns);
            model.TicketsGroupClosedList = GroupByPeriod(query.Select(sl => sl.ticket).Where(wh => wh.ClosedUTC != null), tc => tc.ClosedUTC.Value, report.LineGraphType, offsetSeconds, columns);
            model.TicketsGroupSolvedList = GroupByPeriod(query.Select(sl => sl.ticket).Where(wh => wh.MarkedAsSolvedUTC != null), tc => tc.MarkedAsSolvedUTC.Value, report.LineGraphType, offsetSeconds, columns);
            model.TicketsGroupCount = model.TicketsGroupList.Count;

            model.TimeLine = new List<DateTime>();
            var firstUtc = query.Select(sl => (DateTime?)sl.ticket.CreatedUTC).Min();
            if (!firstUtc.HasValue)
            {
                return;
            }

            // One entry per period, dated on its first day; a period is matched to its rows by the
            // same parts the rows are grouped by (a week is the day of year divided by 7).
            var date = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(firstUtc.Value, DateTimeKind.Utc), timeZone).Date;
            switch (report.LineGraphType)
            {
                case LineGraphTypeEnum.Year:
                    for (date = new DateTime(date.Year, 1, 1); date <= now; date = date.AddYears(1))
                        model.TimeLine.Add(date);
                    break;
                case LineGraphTypeEnum.Month:
                    for (date = new DateTime(date.Year, date.Month, 1); date <= now; date = date.AddMonths(1))
                        model.TimeLine.Add(date);
                    break;
                case LineGraphTypeEnum.Week:
                    for (var lastWeek = -1; date <= now; date = date.AddDays(1))
                    {
                        var week = date.Year * 100 + date.DayOfYear / 7;
                        if (week != lastWeek)
                        {
                            model.TimeLine.Add(date);
                            lastWeek = week;
                        }
                    }
                    break;
                default:
                    for (; date <= now; date = date.AddDays(1))
                        model.TimeLine.Add(date);
                    break;
            }
        }

        /// <summary>
        /// Groups the tickets by the period their date falls in (local time) and computes the
        /// report's columns per period; the key has Year and, by period, Month, Week or Day.
        /// </summary>
        private List<object> GroupByPeriod(IQueryable<Ticket> tickets, Expression<Func<Ticket, DateTime>> date, LineGraphTypeEnum period, double offsetSeconds, List<ReportColumn> columns)
        {
            Expression<Func<Ticket, TimeGraphRow>> toRow = tc => new TimeGraphRow
            {
                ticket = tc,
                Date = SqlFunctions.DateAdd("second", offsetSeconds, date.Invoke(tc)).Value
            };
            var rows = tickets.Select(toRow.Expand());

            IQueryable grouped;
            switch (period)
            {
                case LineGraphTypeEnum.Year:
                    grouped = rows.GroupBy(gr => new YearKey { Year = gr.Date.Year });
                    break;
                case LineGraphTypeEnum.Month:
                    grouped = rows.GroupBy(gr => new YearAndMonthKey { Year = gr.Date.Year, Month = gr.Date.Month });
                    break;
                case LineGraphTypeEnum.Week:
                    grouped = rows.GroupBy(gr => new YearAndWeekKey { Year = gr.Date.Year, Week = SqlFunctions.DatePart("dayofyear", gr.Date) / 7 });
                    break;
                default:
                    grouped = rows.GroupBy(gr => new YearAndMonthAndDayKey { Year = gr.Date.Year, Month = gr.Date.Month, Day = gr.Date.Day });
                    break;
            }

            return ((IEnumerable)ReportExtensions.SelectColumnsForTime(grouped, columns)).Cast<object>().ToList();
        }

        #endregion
    }
}
