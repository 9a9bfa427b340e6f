using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// Dashboards, reports and inventory on the migrated database, through the program's own
    /// services and controllers.
    /// </summary>
    [Collection("database")]
    public class DashboardReportInventoryDatabaseTests
    {
        /// <summary>
        /// Services read RequestorConfig.loadedConfig. An empty config is put in only when none is
        /// set, so a loaded one is kept.
        /// </summary>
        public DashboardReportInventoryDatabaseTests()
        {
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
        }

        /// <summary>
        /// A Problem ticket's number comes from the counter. The ticket is committed at once, so
        /// later contexts read it.
        /// </summary>
        private static Ticket NewTicket(string subject, TicketSourceEnum source)
        {
            var ticket = new Ticket { Subject = subject, TicketType = TicketTypeEnum.Problem, TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Problem), TicketSource = source, CreatedUTC = DateTime.UtcNow.AddMinutes(-1) };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket;
        }

        [Fact]
        public void DashboardWidget_ReloadGraph_CountsTodaysTicketsBySource()
        {
            NewTicket("Widget ticket", TicketSourceEnum.Chat);
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Ops", OwnerKey = "owner", Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            var item = new DashboardItem
            {
                DashboardId = dashboardId, Type = DashboardItemEnum.NewTicketsBySource, Name = "By source",
                Settings = "<NewTicketBySourceSettings><Group>Day</Group><TimeFilter><TimeSource>Predefined</TimeSource><TimePeriod>ThisDay</TimePeriod></TimeFilter></NewTicketBySourceSettings>"
            };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Drops the thread's context, so the controller reads through a new one.
            DbContextManager.RemoveCurrentThreadDbContext();

            var result = (PartialViewResult)IoCWorker.Resolve<DashboardController>().ReloadGraph(item.Id);

            Assert.Equal("_Graph", result.ViewName);
            var model = (DashboardItemModel)result.Model;
            Assert.Contains(TicketSourceEnum.Chat, model.Sources);
            // At least one, not exactly one, because other tests in the collection add tickets to
            // the same database.
            Assert.True(model.GroupBySource.Sum(sl => sl.Sources.TryGetValue(TicketSourceEnum.Chat, out var count) ? count : 0) >= 1);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void DashboardWidget_WeekBucketsAreTitledWithTheirOwnWeek()
        {
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Weeks", OwnerKey = "owner", Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            var item = new DashboardItem
            {
                DashboardId = dashboardId, Type = DashboardItemEnum.CategoryItemsTime, Name = "Categories by week",
                Settings = "<CategoryItemsTimeSettings><Group>Week</Group><TimeFilter><TimeSource>Predefined</TimeSource><TimePeriod>ThisMonth</TimePeriod></TimeFilter></CategoryItemsTimeSettings>"
            };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var model = (DashboardItemModel)((PartialViewResult)IoCWorker.Resolve<DashboardController>().ReloadGraph(item.Id)).Model;

            Assert.NotEmpty(model.GroupByCategoryItems);
            foreach (var bucket in model.GroupByCategoryItems)
            {
                // Each bucket starts on a Monday and is titled "ISO year/ISO week" of that Monday.
                Assert.Equal(Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601Year(bucket.DateTime) + "/" + Requestor.Application.Core.Utils.DateTimeUtils.GetIso8601WeekOfYear(bucket.DateTime), bucket.Title);
            }
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void DashboardWidget_QuarterRowsAreDatedAtTheStartOfTheirQuarter()
        {
            NewTicket("Quarter ticket", TicketSourceEnum.Email);
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Quarters", OwnerKey = "owner", Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            var item = new DashboardItem
            {
                DashboardId = dashboardId, Type = DashboardItemEnum.AverageTicketMessagesNeededToCloseTicket, Name = "Messages by quarter",
                Settings = "<AverageTicketMessagesNeededToCloseSettings><Group>Quarter</Group><TimeFilter><TimeSource>Predefined</TimeSource><TimePeriod>ThisYear</TimePeriod></TimeFilter></AverageTicketMessagesNeededToCloseSettings>"
            };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var model = (DashboardItemModel)((PartialViewResult)IoCWorker.Resolve<DashboardController>().ReloadGraph(item.Id)).Model;

            Assert.NotEmpty(model.NewTickets);
            foreach (var row in model.NewTickets)
            {
                // "2026/2Q" is plotted at 1 April 2026.
                var yearAndQuarter = row.Title.TrimEnd('Q').Split('/');
                // Quarter q starts in month 3q - 2. For example, 2Q gives month 4 (April), day 1.
                Assert.Equal(new DateTime(int.Parse(yearAndQuarter[0]), int.Parse(yearAndQuarter[1]) * 3 - 2, 1), row.DateTime);
            }
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Report_RunsOverTheTicketsTheUserMaySee()
        {
            var ticket = NewTicket("Nobody's ticket", TicketSourceEnum.Email);
            DbContextManager.RemoveCurrentThreadDbContext();
            var tickets = IoCWorker.Resolve<ITicketService>();

            // With both flags true, the admin sees this ticket although nobody submitted it.
            Assert.True(tickets.QueryForReport(new List<ViewRule>(), "admin", true, true, TimeZoneInfo.Utc).Any(x => x.ticket.Id == ticket.Id));
            // An end user who neither submitted nor was invited to the ticket doesn't see it.
            Assert.False(tickets.QueryForReport(new List<ViewRule>(), "report-end-user", false, false, TimeZoneInfo.Utc).Any(x => x.ticket.Id == ticket.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void GroupedReport_RunsOverTheTicketsQueryAndCountsEachGroup()
        {
            NewTicket("Report ticket", TicketSourceEnum.Api);
            DbContextManager.RemoveCurrentThreadDbContext();
            var columns = new List<ReportColumn>
            {
                new ReportColumn { ColumnFieldType = ColumnFieldEnum.TicketSource, Sort = true },
                new ReportColumn { ColumnFieldType = ColumnFieldEnum.GroupByCount, ShowCount = true }
            };
            var reports = IoCWorker.Resolve<IReportService>();
            var tickets = IoCWorker.Resolve<ITicketService>().QueryForReport(new List<ViewRule>(), "admin", true, true, TimeZoneInfo.Utc);

            // Rows are grouped by the non-aggregate columns, so the order string names the field
            // under Key.
            var rows = ((IQueryable<object>)reports.GroupReport(tickets, reports.WhereReportColumnsWithoutAggregationFunction(columns), "Key.TicketSource ASC", columns)).ToList();

            dynamic facebook = rows.Cast<dynamic>().Single(r => (TicketSourceEnum)r.TicketSource == TicketSourceEnum.Api);
            // At least one, as the shared database may also hold other Api tickets.
            Assert.True((int)facebook.GroupByCount >= 1);
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}
