/*
 * Checks ticket references, the list export's sorting and the approval box against the migrated
 * database, using services resolved from IoCWorker. Each test saves its rows at once, then calls
 * DbContextManager.RemoveCurrentThreadDbContext, so the reads that follow do not reuse the context
 * that did the writing. The approval test also adds a user straight through the thread's
 * DbContext. It then renders a Razor partial inside an HttpContext and application paths it builds
 * by hand, and clears them again in a finally block. The "database" collection makes xunit run
 * this class one at a time with the other classes that share that database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The ticket jobs through the program's own services, as IoCWorker joins them, on the
    /// migrated database.
    /// </summary>
    [Collection("database")]
    public class TicketJobsDatabaseTests
    {
        /// <summary>
        /// Builds a ticket of the given type and counter, created now, and saves it through the
        /// repository and unit of work resolved from IoCWorker. The callers read Id and TicketREF
        /// from the returned instance after the save.
        /// </summary>
        private static Ticket Insert(TicketTypeEnum ticketType, int ticketTypeIdREF, string subject)
        {
            var ticket = new Ticket { Subject = subject, TicketType = ticketType, TicketTypeIdREF = ticketTypeIdREF, CreatedUTC = DateTime.UtcNow };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket;
        }

        [Fact]
        public void TicketReference_OpensTheTicketItNames()
        {
            // An end-user ticket is numbered by its Id, every other type by its own counter: an
            // incident whose counter equals the end-user ticket's Id is a ticket of its own.
            var endUserTicket = Insert(TicketTypeEnum.EndUserTicket, 0, "Mouse broken");
            var incident = Insert(TicketTypeEnum.Incident, endUserTicket.Id, "Printer on fire");
            DbContextManager.RemoveCurrentThreadDbContext();

            var tickets = IoCWorker.Resolve<ITicketService>();
            // Each reference must resolve back to its own ticket even though the two tickets share
            // a number. GetTicketREF must also give back the reference the saved end-user ticket
            // carries, so the lookup works in both directions.
            Assert.Equal(incident.Id, tickets.GetTicketId(incident.TicketREF));
            Assert.Equal(endUserTicket.Id, tickets.GetTicketId(endUserTicket.TicketREF));
            Assert.Equal(endUserTicket.TicketREF, tickets.GetTicketREF(endUserTicket.Id));
            // A reference no ticket has gives no id, so the ticket screen says it doesn't exist.
            Assert.Null(tickets.GetTicketId("CHG-999999"));
        }

        [Fact]
        public void ListExport_SortsAsTheListsGridSends()
        {
            // Two incidents are saved in this order, and the test expects the later one to carry
            // the larger Id, so a descending sort on Id must put it first.
            Insert(TicketTypeEnum.Incident, 9101, "Older");
            var newest = Insert(TicketTypeEnum.Incident, 9102, "Newest");
            DbContextManager.RemoveCurrentThreadDbContext();

            // MakeSorting gets the column name as the grid sends it, "ticket.Id", with true for
            // descending. The first row must then be the newest incident.
            var query = IoCWorker.Resolve<ITicketService>().QueryTicketList("operator-key", true, true, false, BaseTicketSetEnum.SuperOperator);
            Assert.Equal(newest.Id, TicketList.MakeSorting(query, "ticket.Id", true).First().ticket.Id);
        }

        [Fact]
        public void ApprovalBox_AFinishedRoundOffersTheApproverNoVote()
        {
            // A round finished without the signed-in approver's vote shows "no response", not the Approve/Reject buttons.
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
            // A fresh Guid makes the approver's key unique on each run, so the insert does not
            // collide with users that earlier runs left in the same database.
            var key = "approver51-" + Guid.NewGuid().ToString("N");
            var context = DbContextManager.GetDbContext();
            context.Set<User>().Add(new User { Id = key, UserName = key, UserDetail = new UserDetail { FirstName = "Ann", LastName = "Approver", TimeZoneValue = "UTC" } });
            context.SaveChanges();
            // Dropping the context lets MembershipR read the user from what was saved.
            DbContextManager.RemoveCurrentThreadDbContext();

            // The model is built by hand: an incident viewed by the stored approver, with one
            // round already finished and approved. That round's single AtLeastOne item lists the
            // approver with only a key and a creation time.
            var model = new RequestorWebMVC.Models.TicketViewModel { TicketType = TicketTypeEnum.Incident, loggedUser = MembershipR.GetUserByUserProviderKey(key) };
            model.TicketApprovals = new List<TicketApproval> { new TicketApproval { Name = "Budget", Finished = true, Approved = true, TicketApprovalItems = new List<TicketApprovalItem> {
                new TicketApprovalItemApproving { ApproveMode = ApprovalModeEnum.AtLeastOne, Users = new List<TicketApprovalItemApprovingUser> { new TicketApprovalItemApprovingUser { UserProviderKey = key, CreatedUTC = DateTime.UtcNow } } } } } };
            // These AppDomain values and the SimpleWorkerRequest give the hosting layer a physical
            // path (the temp directory), the virtual path "/" and a current HttpContext, so the
            // view can run outside a web server.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("", "", new StringWriter()));
            try
            {
                // The compiled class of _TicketView_Approval.cshtml is created directly and wired
                // by hand. First the ViewContext with the typed model and the writer, then
                // ViewData cast to the typed dictionary, then InitHelpers. Only after that does
                // ExecutePageHierarchy write the markup into the writer.
                var page = new ASP._Page_Views_Tickets__TicketView_Approval_cshtml();
                var writer = new StringWriter();
                var controllerContext = new ControllerContext { HttpContext = new HttpContextWrapper(HttpContext.Current), RouteData = new RouteData() };
                page.ViewContext = new ViewContext(controllerContext, new RazorView(controllerContext, "~/Views/Tickets/_TicketView_Approval.cshtml", null, false, null), new ViewDataDictionary<RequestorWebMVC.Models.TicketViewModel>(model), new TempDataDictionary(), writer);
                page.ViewData = (ViewDataDictionary<RequestorWebMVC.Models.TicketViewModel>)page.ViewContext.ViewData;
                page.InitHelpers();
                page.ExecutePageHierarchy(new System.Web.WebPages.WebPageContext(controllerContext.HttpContext, null, model), writer, null);

                // The markup must carry the no-response icon and no data-approve attribute, which
                // is how the assertion tells whether the vote buttons are present.
                Assert.Contains("icon no_response", writer.ToString());
                Assert.DoesNotContain("data-approve=", writer.ToString());
            }
            finally
            {
                // Runs in finally, so a failed assertion does not leave the HttpContext and
                // application paths set for later tests on this thread and AppDomain.
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appPath", null);
                AppDomain.CurrentDomain.SetData(".appVPath", null);
            }
        }
    }
}
