/*
 * Database tests for report and dashboard data. Each test writes rows through repositories
 * resolved from the IoC container and saves them with the unit of work. It then drops the thread's
 * DbContext, so that the controller action it calls next reads through a new context rather than
 * from tracked entities. The escalation test compares counts taken before and after its own
 * inserts, so rows that other tests leave in the shared database do not affect it. The last test
 * renders a compiled Razor partial and binds the posted form back into a model.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Reports.Controllers;
using RequestorWebMVC.Models;
using DashboardController = RequestorWebMVC.Controllers.DashboardController;
using System.Linq;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The report partials' data: the Reports area's data actions over the program's
    /// ticket service on the migrated database.
    /// </summary>
    [Collection("database")]
    public class ReportsDataDatabaseTests
    {
        /// <summary>
        /// Calls the action with a null argument and reads both counts from its data object by
        /// reflection. It returns them as total incidents followed by escalated incidents. It then
        /// drops the context so that the next read sees newly saved rows.
        /// </summary>
        private static int[] EscalationsData()
        {
            var data = new ReportsController(IoCWorker.Resolve<ITicketService>()).IncidentsEscalationsData(null).Data;
            DbContextManager.RemoveCurrentThreadDbContext();
            return new[] { (int)data.GetType().GetProperty("TotalIncidents").GetValue(data), (int)data.GetType().GetProperty("TotalIncidentsEscalatated").GetValue(data) };
        }

        [Fact]
        public void IncidentsEscalationsData_CountsTheIncidentsAndTheEscalatedOnes()
        {
            var before = EscalationsData();
            // Inserts one escalated ticket and one that is not escalated, so the total must grow
            // by two and the escalated count by one.
            foreach (var escalated in new[] { true, false })
            {
                // Each ticket takes the next incident counter as its type reference, as a new
                // ticket would.
                IoCWorker.Resolve<ITicketRepository>().Insert(new Ticket
                {
                    Subject = "Escalation report", TicketType = TicketTypeEnum.Incident, FunctionEscalatedTo2ndLineSupport = escalated, CreatedUTC = DateTime.UtcNow,
                    TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Incident)
                });
            }
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Dropped after saving, so that the second EscalationsData call cannot be answered
            // from entities tracked by this context.
            DbContextManager.RemoveCurrentThreadDbContext();

            var after = EscalationsData();
            Assert.Equal(before[0] + 2, after[0]);
            Assert.Equal(before[1] + 1, after[1]);
        }

        [Fact]
        public void DashboardSettings_EditorShowsTheWidgetsStoredSettings()
        {
            // Gives the static config a default instance when no other test has loaded one, so
            // that the code called below finds a config.
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Settings", OwnerKey = "owner", Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            // The widget's settings are stored as XML. The editor model is expected to take Scale
            // as its Group, and TimeSource and TimePeriod from the nested TimeFilter.
            var item = new DashboardItem
            {
                DashboardId = dashboardId, Type = DashboardItemEnum.NumberOfMessages, Name = "Messages",
                Settings = "<NumberOfMessagesSettings><Scale>Day</Scale><TimeFilter><TimeSource>Predefined</TimeSource><TimePeriod>ThisWeek</TimePeriod></TimeFilter></NumberOfMessagesSettings>"
            };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var result = IoCWorker.Resolve<DashboardController>().Settings(item.Id);

            Assert.Equal("_DashboardItemSettings", result.ViewName);
            var model = (DashboardItemSettingModel)result.Model;
            Assert.Equal(HistoryTimePeriodType.Day, model.Group);
            Assert.Equal(TimeSourceType.Predefined, model.TimeSource);
            Assert.Equal(TimePeriodType.ThisWeek, model.TimePeriod);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void TableOfColumns_EachRowPostsBackToItsOwnReportColumn()
        {
            var model = new ReportModel { ReportColumns = { new ReportColumn { ColumnFieldType = ColumnFieldEnum.Subject }, new ReportColumn { ColumnFieldType = ColumnFieldEnum.Created, ShowCount = true } } };

            // Renders the compiled view with the model into HTML, then binds its form fields into
            // a new ReportModel, as a browser post would. Both helpers belong to
            // InventoryItemDatabaseTests.
            var posted = InventoryItemDatabaseTests.Posted<ReportModel>(InventoryItemDatabaseTests.Rendered(new ASP._Page_Areas_Reports_Views_Custom__TableOfColumns_cshtml(), model));
            DbContextManager.RemoveCurrentThreadDbContext();

            // The rows must come back in order, each bound to its own column: the first without
            // ShowCount and the second with it. The numbers are the posted ColumnFieldTypeValue of
            // each column type.
            Assert.Equal("1:False,6:True", string.Join(",", posted.ReportColumns.Select(c => c.ColumnFieldTypeValue + ":" + c.ShowCount)));
        }
    }
}
