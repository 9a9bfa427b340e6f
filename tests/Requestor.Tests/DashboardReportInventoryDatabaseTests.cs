/*
 * Exercises dashboards, reports and product items against the database through services and
 * controllers resolved from IoCWorker. xUnit builds a new instance per test, so SetUpAccounts in
 * the constructor and SignOut in Dispose bracket every test, resetting the static HttpContext, the
 * app path entries and the role provider. Tests insert through repositories and call SaveChanges,
 * then call RemoveCurrentThreadDbContext. That way the next step reads through a fresh context and
 * sees the database, not entities cached from the insert. SignIn and SignOut switch who the
 * controller code runs as, and both are internal static so other test classes can use them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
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
    public class DashboardReportInventoryDatabaseTests : IDisposable
    {
        public DashboardReportInventoryDatabaseTests()
        {
            SetUpAccounts();
        }

        public void Dispose()
        {
            SignOut();
        }

        /// <summary>
        /// As PeopleJobsDatabaseTests: the program's settings, the log outside a site, the database's accounts and the program's role provider.
        /// </summary>
        internal static void SetUpAccounts()
        {
            // Defaults are filled in only when no settings are loaded, so settings another test
            // put there are kept.
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
            // Logs' static constructor runs while a throwaway request is current, and then the
            // request is cleared so no later code sees it; RunClassConstructor does nothing if the
            // constructor has already run.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            HttpContext.Current = null;
            // Only the SQL account storage is registered, mapped to a new SQLUserManager.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            // The role provider is found by its type name in the security assembly and initialised
            // with an empty configuration.
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            // Roles normally reads its provider from the site's configuration. Setting its private
            // config and providersCollection fields, looked up by name, puts this provider in
            // place outside a site.
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleProviderCollection { provider });
            RolesR.CheckRolesExist();
            // Drops the context the setup used, so each test starts with a fresh one.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// The requests that follow come signed in as the user, with the site's forms cookie (outside a site
        /// FormsAuthentication needs the site's paths).
        /// </summary>
        internal static void SignIn(string userName, string userProviderKey)
        {
            // HttpRuntime takes the application's physical and virtual paths from these AppDomain
            // entries; the temp folder and the root serve as the site's paths here.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // SimpleWorkerRequest supplies a request with no page behind it. The principal carries
            // the user name with no roles, and a handler is set on the context.
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("", "", new StringWriter())) { User = new GenericPrincipal(new GenericIdentity(userName, "Forms"), new string[0]), Handler = new DefaultHttpHandler() };
            // The cookie holds an encrypted, non-persistent version 1 ticket that is valid for one
            // hour, with user data from GetUserData for the provider key. Code that reads the
            // forms cookie therefore sees this user.
            HttpContext.Current.Request.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, userName, DateTime.Now, DateTime.Now.AddHours(1), false, UserIdentityHelper.GetUserData(userProviderKey)))));
        }

        internal static void SignOut()
        {
            // With no current context, later requests run as a visitor who is not signed in. The
            // path entries are cleared too, so no later test inherits them.
            HttpContext.Current = null;
            AppDomain.CurrentDomain.SetData(".appPath", null);
            AppDomain.CurrentDomain.SetData(".appVPath", null);
        }

        private static string SignedInNewUser(string userName)
        {
            // Creates an end user in UTC and signs in as that user; the returned provider key is
            // what the dashboards below store as OwnerKey.
            var key = MembershipR.CreateUser(userName, "Secret-2026db", null, RolesEnum.EndUser, "Dana", "Board", null, TimeZoneInfo.Utc).User.UserProviderKey;
            SignIn(userName, key);
            return key;
        }

        private static Ticket NewTicket(string subject, TicketSourceEnum source)
        {
            // TicketTypeIdREF comes from GetNewCounter for the Problem type, and CreatedUTC is set
            // one minute before now.
            var ticket = new Ticket { Subject = subject, TicketType = TicketTypeEnum.Problem, TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Problem), TicketSource = source, CreatedUTC = DateTime.UtcNow.AddMinutes(-1) };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            // Saved before returning, so the ticket has its Id and is in the database for the
            // queries that follow.
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket;
        }

        [Fact]
        public void DashboardWidget_ReloadGraph_CountsTodaysTicketsBySource()
        {
            NewTicket("Widget ticket", TicketSourceEnum.Chat);
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Ops", OwnerKey = SignedInNewUser("widgetowner1"), Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            // Settings is XML whose root names the widget's settings type. Here it groups by day
            // over the current day, the period that holds the ticket added above.
            var item = new DashboardItem
            {
                DashboardId = dashboardId, Type = DashboardItemEnum.NewTicketsBySource, Name = "By source",
                Settings = "<NewTicketBySourceSettings><Group>Day</Group><TimeFilter><TimeSource>Predefined</TimeSource><TimePeriod>ThisDay</TimePeriod></TimeFilter></NewTicketBySourceSettings>"
            };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Cleared so ReloadGraph loads the item and the tickets through a fresh context.
            DbContextManager.RemoveCurrentThreadDbContext();

            // ReloadGraph runs as the owner that SignedInNewUser signed in, so this private
            // dashboard's item is reachable.
            var result = (PartialViewResult)IoCWorker.Resolve<DashboardController>().ReloadGraph(item.Id);

            Assert.Equal("_Graph", result.ViewName);
            var model = (DashboardItemModel)result.Model;
            Assert.Contains(TicketSourceEnum.Chat, model.Sources);
            // Chat counts are summed over all buckets, with a bucket lacking Chat counting 0. The
            // test asks for at least 1 because the shared database may hold other Chat tickets.
            Assert.True(model.GroupBySource.Sum(sl => sl.Sources.TryGetValue(TicketSourceEnum.Chat, out var count) ? count : 0) >= 1);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void DashboardWidget_WeekBucketsAreTitledWithTheirOwnWeek()
        {
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Weeks", OwnerKey = SignedInNewUser("widgetowner2"), Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            // Groups category items by week over the current month.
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
            var dashboardId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Quarters", OwnerKey = SignedInNewUser("widgetowner3"), Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            // Averages the messages needed to close tickets, grouped by quarter over the current
            // year.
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
                // The title is read as year and quarter, and the month is quarter * 3 - 2. For
                // quarter 3 that is 7, so the row must be dated the first of July of the title's
                // year.
                Assert.Equal(new DateTime(int.Parse(yearAndQuarter[0]), int.Parse(yearAndQuarter[1]) * 3 - 2, 1), row.DateTime);
            }
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void DashboardItems_MoveForTheirOwnerOnlyAndReloadForThoseTheDashboardIsShownTo()
        {
            // The viewer is created but not signed in. SignedInNewUser then signs in the owner, so
            // the calls below run as the owner until SignIn switches user.
            var viewer = MembershipR.CreateUser("boardviewer", "Secret-2026db", null, RolesEnum.EndUser, "Vic", "Viewer", null, TimeZoneInfo.Utc).User.UserProviderKey;
            var owner = SignedInNewUser("boardowner");
            var privateId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Private", OwnerKey = owner, Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Private },
                new List<int>(), new List<int>(), new List<int>(), new List<string>());
            // Shared with the viewer's key, limited to the listed users, and given a unique id
            // that is enabled.
            var sharedId = IoCWorker.Resolve<IDashboardService>().Create(new Dashboard { Name = "Shared", OwnerKey = owner, Color = "#000000", LayoutType = DashboardLayoutEnum.TwoColumn, ShareType = DashboardShareEnum.Sharing, RestrictVisibility = true, UniqueEnable = true, UniqueId = "board-unique-id" },
                new List<int>(), new List<int>(), new List<int>(), new List<string> { viewer });
            var privateItem = new DashboardItem { DashboardId = privateId, Type = DashboardItemEnum.NewTicketsBySource, Name = "Private graph" };
            var sharedItem = new DashboardItem { DashboardId = sharedId, Type = DashboardItemEnum.NewTicketsBySource, Name = "Shared graph" };
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(privateItem);
            IoCWorker.Resolve<IDashboardItemRepository>().Insert(sharedItem);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // Another user's move leaves the item where it was; the owner's moves it.
            IoCWorker.Resolve<IDashboardService>().SetPositions(new List<int> { privateItem.Id }, 1, viewer);
            // Cleared so GetItem reads the stored position rather than the entity SetPositions
            // tracked.
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.Equal(0, IoCWorker.Resolve<IDashboardService>().GetItem(privateItem.Id).PositionInLayout);
            IoCWorker.Resolve<IDashboardService>().SetPositions(new List<int> { privateItem.Id }, 1, owner);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.Equal(1, IoCWorker.Resolve<IDashboardService>().GetItem(privateItem.Id).PositionInLayout);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The owner reloads both graphs; the user the dashboard is shared with, and a visitor who is not signed
            // in (by its unique id), the shared one only.
            Assert.Equal("_Graph", IoCWorker.Resolve<DashboardController>().ReloadGraph(privateItem.Id).ViewName);
            Assert.Equal("_Graph", IoCWorker.Resolve<DashboardController>().ReloadGraph(sharedItem.Id).ViewName);
            SignIn("boardviewer", viewer);
            Assert.Equal("_Graph", IoCWorker.Resolve<DashboardController>().ReloadGraph(sharedItem.Id).ViewName);
            // The viewer is refused with an HttpException whose code is 404.
            Assert.Equal(404, Assert.Throws<HttpException>(() => IoCWorker.Resolve<DashboardController>().ReloadGraph(privateItem.Id)).GetHttpCode());
            SignOut();
            Assert.Equal("_Graph", IoCWorker.Resolve<DashboardController>().ReloadGraph(sharedItem.Id).ViewName);
            Assert.Equal(404, Assert.Throws<HttpException>(() => IoCWorker.Resolve<DashboardController>().ReloadGraph(privateItem.Id)).GetHttpCode());
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Report_RunsOverTheTicketsTheUserMaySee()
        {
            var ticket = NewTicket("Nobody's ticket", TicketSourceEnum.Email);
            // Cleared so QueryForReport reads the ticket from the database.
            DbContextManager.RemoveCurrentThreadDbContext();
            var tickets = IoCWorker.Resolve<ITicketService>();

            // Run as the admin user with both flags true; the new ticket must be among the
            // results.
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

            // WhereReportColumnsWithoutAggregationFunction picks the columns to group by, and the
            // order string sorts on the grouped key's TicketSource. ToList runs the query.
            var rows = ((IQueryable<object>)reports.GroupReport(tickets, reports.WhereReportColumnsWithoutAggregationFunction(columns), "Key.TicketSource ASC", columns)).ToList();

            // Rows are dynamic, so TicketSource and GroupByCount are read by name. Single requires
            // exactly one Api row, which holds only when grouping gives one row per source.
            dynamic facebook = rows.Cast<dynamic>().Single(r => (TicketSourceEnum)r.TicketSource == TicketSourceEnum.Api);
            // At least 1, because other tests may have added Api tickets.
            Assert.True((int)facebook.GroupByCount >= 1);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void ProductItem_AssignedToAUser_IsInTheUsersRefreshedData()
        {
            // The user is created without signing in. Its key is passed both as the item's
            // UserProviderKey and as AddProductItemToProduct's last argument.
            var owner = MembershipR.CreateUser("productowner44", "Secret-2026db", null, RolesEnum.EndUser, "Pia", "Owner", null, TimeZoneInfo.Utc).User.UserProviderKey;
            var products = IoCWorker.Resolve<IProductService>();
            // The product is created first, and its id links the item added below.
            var productId = products.CreateProduct("Docking station", "DS-44", null, null, "fa-laptop", true, null, null, System.Drawing.Imaging.ImageFormat.Png);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Read through a fresh context: before any item is added, the user has no product.
            Assert.False(MembershipR.GetUserByUserProviderKey(owner).HasProduct);

            IoCWorker.Resolve<IProductService>().AddProductItemToProduct(new ProductItem { ProductId = productId, UserProviderKey = owner }, owner);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Once the item is added and the context is cleared, the user's reloaded data reports
            // the product.
            Assert.True(MembershipR.GetUserByUserProviderKey(owner).HasProduct);
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}
