/*
 * Drives the help desk's ticket, approval, portal and inventory-import code against the database
 * the way the site's pages call it, with each test creating its own operators, services and
 * tickets under names of their own. The constructor rebuilds the site's start-up state: the log's
 * static setup, SQL account storage, a fresh RequestorConfig with an attachments folder under the
 * temp path, and the program's role provider placed into System.Web.Security.Roles through its
 * private fields. NewOperator and NewTicket are the shared helpers. Each helper ends by dropping
 * the thread's DbContext, as most test steps do, so the next read goes through a new context and
 * sees what was saved rather than entities the old context still holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Inventory;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Security;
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
    /// A ticket created, moved through the workflow and merged, and inventory items imported, through the
    /// program's own services as IoCWorker joins them.
    /// </summary>
    [Collection("database")]
    public class TicketWorkflowAndImportDatabaseTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test and
        /// reassigns the shared static state each time.
        /// </summary>
        public TicketWorkflowAndImportDatabaseTests()
        {
            // As PeopleJobsDatabaseTests: the log outside a site, the database's accounts, the default
            // settings and the program's role provider, as the site's start and Web.config give them.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            // RunClassConstructor runs Logs' static constructor at most once per AppDomain, so the
            // temporary HttpContext only matters for the first test. The context is cleared right
            // after, so later code sees no current request.
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            HttpContext.Current = null;
            // A single SQL entry means every account lookup and creation in these tests goes to
            // the database's user tables.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            // A new RequestorConfig for each test discards any static settings another test
            // changed.
            RequestorConfig.loadedConfig = new RequestorConfig { TicketMessageAttachmentsFolder = Path.Combine(Path.GetTempPath(), "requestor-tst-attachments") };
            // The role provider type is looked up by its full name in the assembly that holds
            // SQLUserManager and created through its parameterless constructor. Initialize gives
            // it the name that DefaultProvider refers to below.
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            // Setting Roles' private config and providersCollection fields makes the Roles API use
            // this provider instead of one from a config file. If System.Web's field names
            // differed, GetField would return null and SetValue would throw.
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleProviderCollection { provider });
            // This call comes after Roles is wired, so any role calls it makes reach the provider
            // set up above.
            RolesR.CheckRolesExist();
            // Drops the context used during setup, so each test starts on a fresh one.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        // The call Tickets/New makes for an operator filing a help-desk ticket for himself.
        private static int NewTicket(string operatorKey, string subject, string body, int? serviceId = null, string solverKey = null)
        {
            // Only the type, subject, operator key, optional service and solver, and body vary;
            // every list argument is empty. The new ticket's id comes back through the last out
            // parameter, and the other out value is discarded.
            IoCWorker.Resolve<ITicketService>().InsertTicket(TicketTypeEnum.EndUserTicket, null, serviceId, null, null, null, subject, operatorKey, null, solverKey,
                TicketSubmitModeEnum.Standard, operatorKey, null, body, true, TicketSourceEnum.Web, new List<Requestor.Domain.Model.DataTypes.Attachment>(), null, null, null, null, null,
                new List<CustomFieldInTicket>(), new List<CustomFormFieldDataTicket>(), null, null, false, null, new List<ConfigurationItem>(), new List<TicketPriority>(), null, null,
                false, null, new string[] { null }, null, null, null, null, ActionInterfaceSourceEnum.Web, null, out _, out var ticketId);
            // SaveChanges commits whatever the service left pending before the context is dropped
            // and the id is handed back.
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();
            return ticketId;
        }

        /// <summary>
        /// Creates an operator account and returns its provider key, the value that ticket and
        /// workflow calls use to identify the user.
        /// </summary>
        private static string NewOperator(string name)
        {
            // The password and e-mail are built from the name, so each distinct name gives a
            // distinct account.
            var created = MembershipR.CreateUser(name, "Secret-2026" + name, name + "@example.com", RolesEnum.Operator, "Otto", "Operator", null, TimeZoneInfo.Utc);
            // If the account is refused, the test fails with the returned error text as its
            // message.
            Assert.True(created.Succeeded, created.Error);
            DbContextManager.RemoveCurrentThreadDbContext();
            return created.User.UserProviderKey;
        }

        /// <summary>
        /// Files a plain ticket and checks its starting state, then closes it through the workflow.
        /// A second ticket with a service and a solver is closed through the ticket service
        /// instead.
        /// </summary>
        [Fact]
        public void NewTicket_IsQueuedWithItsFirstMessage_AndTheWorkflowCloseClosesIt()
        {
            var operatorKey = NewOperator("newticket26");
            var id = NewTicket(operatorKey, "Scanner offline", "<p>No scans arrive</p>");

            // The read goes through a new context, so TicketState and the messages come from the
            // database.
            var ticket = IoCWorker.Resolve<ITicketService>().GetTicket(id);
            Assert.Equal(TicketStateEnum.TicketInQueue, ticket.TicketState);
            Assert.Equal(operatorKey, ticket.SubmitterKey);
            // The first message must be flagged FirstMessage and keep the HTML body that NewTicket
            // passed in.
            Assert.Contains(ticket.TicketMessages.OfType<TicketUserMessage>(), m => m.FirstMessage && m.BodyHtml.Contains("No scans arrive"));
            DbContextManager.RemoveCurrentThreadDbContext();

            // The close is done by the submitting operator, and only the result's Success flag is
            // checked.
            Assert.True(Workflow.DoAction(id, operatorKey, TicketActionEnum.TicketClose, null, ActionInterfaceSourceEnum.Web).Success);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Both the workflow state and the Closed flag must reflect the close.
            ticket = IoCWorker.Resolve<ITicketService>().GetTicket(id);
            Assert.Equal(TicketStateEnum.TicketClosed, ticket.TicketState);
            Assert.True(ticket.Closed);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Filed with a service and "close immediately", Tickets/New passes the operator as solver, then closes it.
            var service = new Service { Name = "Scanners" };
            // Insert followed by SaveChanges gives the service its database Id before service.Id
            // is passed to NewTicket.
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            id = NewTicket(operatorKey, "Scanner offline again", "<p>Still no scans</p>", service.Id, operatorKey);
            // CloseTicket is called on the context left from the service insert, and the check
            // below reads through a new one.
            IoCWorker.Resolve<ITicketService>().CloseTicket(id, operatorKey, ActionInterfaceSourceEnum.Web);
            DbContextManager.RemoveCurrentThreadDbContext();

            ticket = IoCWorker.Resolve<ITicketService>().GetTicket(id);
            // The solver is the operator passed as solverKey to NewTicket.
            Assert.Equal(operatorKey, ticket.SolverKey);
            Assert.True(ticket.Closed);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Moves a ticket into a suspended incident by hand, then adds a mailed user message and
        /// checks that the state is unchanged.
        /// </summary>
        [Fact]
        public void UserMessage_OnAWaitingTicketFromAnAuthorWithoutAnAccount_IsStoredAndLeavesTheTicketWaiting()
        {
            var operatorKey = NewOperator("waiting46");
            var service = new Service { Name = "Plotters" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            var id = NewTicket(operatorKey, "Plotter waits for paper", "<p>No paper</p>", service.Id);
            // The ticket is changed directly in the repository, bypassing the workflow. It becomes
            // an Incident, takes a new per-type number from ITicketCounterRepository, and is set
            // to IncidentSuspended.
            var suspended = IoCWorker.Resolve<ITicketRepository>().Get(id);
            suspended.TicketType = TicketTypeEnum.Incident;
            suspended.TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Incident);
            suspended.TicketState = TicketStateEnum.IncidentSuspended;
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // A mailed answer whose author's key names no account.
            var messageId = IoCWorker.Resolve<ITicketService>().InsertUserMessage(id, "no-account-46", "Paper Supplier", null, null, "Re: paper", "Paper is on its way", null, false,
                false, false, false, false, TicketUserMessageSourceEnum.Email, null, null, null, null, null, null, null, ActionInterfaceSourceEnum.Email);
            DbContextManager.RemoveCurrentThreadDbContext();

            var ticket = IoCWorker.Resolve<ITicketService>().GetTicket(id);
            // Storing the message must not move the ticket out of IncidentSuspended.
            Assert.Equal(TicketStateEnum.IncidentSuspended, ticket.TicketState);
            Assert.Contains(ticket.TicketMessages.OfType<TicketUserMessage>(), m => m.Id == messageId && m.Body.Contains("Paper is on its way"));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Covers e-mail tickets with a solver: which solve steps the workflow offers, and suspend
        /// plus complete on a ticket that has no service.
        /// </summary>
        [Fact]
        public void Solve_AnEmailTicketWhoseMailboxIsGoneCanStillBeSolvedAndClosed()
        {
            // E-mail tickets whose service mailbox was deleted (DeleteServiceMailbox leaves ServiceMailboxId
            // null), filed by an end user and worked on by their solver.
            var solverKey = NewOperator("solver57");
            // The submitter is an end user, created the same way NewOperator creates operators.
            var requester = MembershipR.CreateUser("requester57", "Secret-2026requester57", "requester57@example.com", RolesEnum.EndUser, "Rita", "Requester", null, TimeZoneInfo.Utc);
            Assert.True(requester.Succeeded, requester.Error);
            var service = new Service { Name = "Mailbox gone" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            // emailTicket builds an unsaved ticket sharing the service, requester and solver. Each
            // call draws a new counter for its type, so the three tickets get their own numbers.
            Func<TicketTypeEnum, TicketStateEnum, Ticket> emailTicket = (type, state) => new Ticket { Subject = "Printer on fire", TicketType = type, TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(type), TicketState = state, TicketSource = TicketSourceEnum.Email,
                EmailBehavior = true, Service = service, SubmitterKey = requester.User.UserProviderKey, SolverKey = solverKey, CreatedUTC = DateTime.UtcNow };
            var incident = emailTicket(TicketTypeEnum.Incident, TicketStateEnum.IncidentAnalyzed);
            var request = emailTicket(TicketTypeEnum.ServiceRequest, TicketStateEnum.ServiceRequestAnalyzed);
            var noService = emailTicket(TicketTypeEnum.Incident, TicketStateEnum.IncidentAnalyzed);
            // The third ticket loses its service before insert, which is what makes it the
            // "without a service" case below.
            noService.Service = null;
            IoCWorker.Resolve<ITicketRepository>().Insert(incident);
            IoCWorker.Resolve<ITicketRepository>().Insert(request);
            IoCWorker.Resolve<ITicketRepository>().Insert(noService);
            // One SaveChanges stores the service and all three tickets, after which their Id
            // properties hold the keys used below.
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // A shielded requestor can't accept a solution, so plain Solve gives way to Solve and close.
            var actions = Workflow.GetAvailablePartialSteps(incident.Id, solverKey).Select(s => s.Action).ToList();
            Assert.DoesNotContain(TicketActionEnum.IncidentFinishSolution, actions);
            Assert.Contains(TicketActionEnum.IncidentFinishSolutionAndClose, actions);
            actions = Workflow.GetAvailablePartialSteps(request.Id, solverKey).Select(s => s.Action).ToList();
            Assert.DoesNotContain(TicketActionEnum.ServiceRequestFinishSolution, actions);
            Assert.Contains(TicketActionEnum.ServiceRequestFinishSolutionAndClose, actions);
            // An incident without a service offers neither, as a service request without one.
            actions = Workflow.GetAvailablePartialSteps(noService.Id, solverKey).Select(s => s.Action).ToList();
            Assert.DoesNotContain(TicketActionEnum.IncidentFinishSolution, actions);
            Assert.DoesNotContain(TicketActionEnum.IncidentFinishSolutionAndClose, actions);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Its solver can still suspend it and record the supplied information, which resumes work at once.
            Assert.True(Workflow.DoAction(noService.Id, solverKey, TicketActionEnum.IncidentSuspend, null, ActionInterfaceSourceEnum.Web).Success);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.True(Workflow.DoAction(noService.Id, solverKey, TicketActionEnum.IncidentComplete, null, ActionInterfaceSourceEnum.Web).Success);
            DbContextManager.RemoveCurrentThreadDbContext();
            // The read goes through a new context after both actions. IncidentAnalyzed is also the
            // state the ticket was inserted in.
            Assert.Equal(TicketStateEnum.IncidentAnalyzed, IoCWorker.Resolve<ITicketService>().GetTicket(noService.Id).TicketState);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Sets up an approval with two approvers for a change ticket's service, starts it at the
        /// Testing phase, and counts the invitations written.
        /// </summary>
        [Fact]
        public void ApprovalRound_InvitesEachOfItsApproversOnce()
        {
            var approvers = new List<string> { NewOperator("approver39a"), NewOperator("approver39b") };
            var id = NewTicket(NewOperator("requester39"), "New laptop", "<p>For the new colleague</p>");
            var service = new Service { Name = "Hardware 39" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            // The ticket is turned into a Change with its own counter and tied to the new service
            // in the same context, so one SaveChanges stores the service and the ticket together.
            var ticket = IoCWorker.Resolve<ITicketService>().GetTicket(id);
            ticket.Service = service;
            ticket.TicketType = TicketTypeEnum.Change;
            ticket.TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Change);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // The approval applies to changes and testing on this single service, uses AtLeastOne
            // mode, and names both approvers.
            IoCWorker.Resolve<IApprovalService>().InsertApproval(new Approval { Name = "Hardware 39", Changes = true, Testing = true }, new List<int> { service.Id },
                new ApprovalItemApproving { ApproveMode = ApprovalModeEnum.AtLeastOne }, null, null, null, approvers, null, null);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The ticket is read again after the context reset before approvals are started at the
            // Testing phase.
            IoCWorker.Resolve<IApprovalService>().InitiateTicketApprovals(IoCWorker.Resolve<ITicketService>().GetTicket(id), ApprovalStartWorkflowPhaseEnum.Testing);
            DbContextManager.RemoveCurrentThreadDbContext();

            var invited = IoCWorker.Resolve<INotificationRepository>().Query()
                .Where(n => n.TicketId == id && n.Resource == NotificationResourceEnum.TicketApprovalVoteInvitation).Select(n => n.ToUserProviderKey).ToList();
            // Comparing sorted lists checks that each approver is invited exactly once. A missing
            // or repeated invitation would make the lists differ.
            Assert.Equal(approvers.OrderBy(k => k), invited.OrderBy(k => k));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Posts the new-ticket form through TicketsController with only a portal item chosen, and
        /// checks that the stored ticket takes that item's service.
        /// </summary>
        [Fact]
        public void NewTicket_ThroughAPortalItemTakesItsServiceWhenTheFormChoseNone()
        {
            var operatorKey = NewOperator("portalfiler26");
            // Create returns the service whose Id the portal item is tied to.
            var service = IoCWorker.Resolve<IServiceService>().Create(null, null, false, false, false, "Laptops", null);
            var portals = IoCWorker.Resolve<IPortalService>();
            var portalId = portals.InsertPortal("Self-service", null, "#000000", new List<LanguageEnum>());
            portals.AddPortalItem("Broken laptop", null, TicketTypeEnum.Incident, service.Id, portalId, "#000000", null, null, null, null, null);
            // Single throws unless the new portal has exactly one item, the one just added.
            var portalItemId = IoCWorker.Resolve<IPortalItemRepository>().Query().Single(p => p.PortalId == portalId).Id;
            DbContextManager.RemoveCurrentThreadDbContext();

            // The controller runs as the signed-in operator. The finally block signs out even if
            // New throws, so later tests don't run signed in.
            DashboardReportInventoryDatabaseTests.SignIn("portalfiler26", operatorKey);
            try
            {
                // The controller comes from the container. The mocked HttpContextBase has only
                // IsMobileDevice set up, returning false.
                var controller = IoCWorker.Resolve<RequestorWebMVC.Controllers.TicketsController>();
                var http = new Moq.Mock<HttpContextBase>();
                http.Setup(h => h.Request.Browser.IsMobileDevice).Returns(false);
                controller.ControllerContext = new System.Web.Mvc.ControllerContext(http.Object, new System.Web.Routing.RouteData(), controller);
                // The model names no service, only HiddenPortalItemId. The cast throws unless New
                // redirects, and a redirect to an action other than New means the form was
                // accepted rather than shown again.
                var result = (System.Web.Mvc.RedirectToRouteResult)controller.New(new RequestorWebMVC.Models.NewTicketModel
                {
                    TicketType = TicketTypeEnum.Incident, HiddenPortalItemId = portalItemId, Subject = "Laptop does not start",
                    MessageHidden = "<p>Black screen</p>", SubmitterKey = operatorKey
                }, null);
                Assert.NotEqual("New", result.RouteValues["action"]);
            }
            finally
            {
                DashboardReportInventoryDatabaseTests.SignOut();
            }
            DbContextManager.RemoveCurrentThreadDbContext();

            // The ticket is found by its subject, which only this test uses, and must carry both
            // the item's service and the item itself.
            var ticket = IoCWorker.Resolve<ITicketRepository>().Query().Single(t => t.Subject == "Laptop does not start");
            Assert.Equal(service.Id, ticket.ServiceId);
            Assert.Equal(portalItemId, ticket.PortalItemId);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void MergeTickets_ClosesTheMergedTicket_AndCopiesItsMessagesIntoThePrimary()
        {
            var operatorKey = NewOperator("merger26");
            var primary = NewTicket(operatorKey, "Mail down", "<p>No mail</p>");
            var merged = NewTicket(operatorKey, "Mail still down", "<p>Still no mail</p>");

            // Merge folds the second ticket into the first, acting as the operator under that
            // display name.
            IoCWorker.Resolve<ITicketService>().Merge(primary, new List<int> { merged }, operatorKey, "Otto Operator", false, ActionInterfaceSourceEnum.Web);
            DbContextManager.RemoveCurrentThreadDbContext();

            var tickets = IoCWorker.Resolve<ITicketService>();
            Assert.True(tickets.GetTicket(merged).Closed);
            Assert.False(tickets.GetTicket(primary).Closed);
            // The merged ticket's message appears in the primary, marked with MergedFromTicketId
            // and still holding its HTML.
            Assert.Contains(tickets.GetTicket(primary).TicketMessages.OfType<TicketUserMessage>(), m => m.MergedFromTicketId == merged && m.BodyHtml.Contains("Still no mail"));
            // Single requires exactly one merge record for the merged ticket, and it must point at
            // the primary.
            Assert.True(IoCWorker.Resolve<ITicketMergeRepository>().Query().Single(m => m.TicketIdMerged == merged).TicketIdPrimary == primary);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void SetTags_KeepsOnlyTheTagsOfTheList()
        {
            var operatorKey = NewOperator("tagsetter49");
            var id = NewTicket(operatorKey, "Toner low", "<p>Prints are pale</p>");
            // Two tags are added first, so SetTagsToTicket has one to remove.
            IoCWorker.Resolve<ITicketService>().AddTagsToTickets(new List<int> { id }, new List<string> { "Printer", "Network" }, operatorKey);
            DbContextManager.RemoveCurrentThreadDbContext();

            IoCWorker.Resolve<ITicketService>().SetTagsToTicket(id, new List<string> { "Printer" }, operatorKey);
            DbContextManager.RemoveCurrentThreadDbContext();
            // The sequence comparison requires exactly Printer to remain, with Network removed.
            Assert.Equal(new[] { "Printer" }, IoCWorker.Resolve<ITagService>().TicketTags(id).Select(t => t.Name));
        }

        [Fact]
        public void InventoryImport_StoresEachCsvRowAsAnItemWithItsFieldValues()
        {
            // Two manual fields, one text and one number, are attached to a new category at
            // indexes 0 and 1.
            var serial = new InventoryField { Name = "Serial", Type = InventoryFieldTypeEnum.Text, FieldType = InventoryCategoryAndFieldTypeEnum.Manual };
            var memory = new InventoryField { Name = "Memory", Type = InventoryFieldTypeEnum.Number, FieldType = InventoryCategoryAndFieldTypeEnum.Manual };
            var category = new InventoryCategory { Name = "Imported laptops", CategoryType = InventoryCategoryAndFieldTypeEnum.Manual, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow,
                Fields = new List<InventoryCategoryRelationInventoryField> { new InventoryCategoryRelationInventoryField { Field = serial, Index = 0 }, new InventoryCategoryRelationInventoryField { Field = memory, Index = 1 } } };
            IoCWorker.Resolve<IInventoryService>().InsertCategory(category);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // The uploaded file lies in the site's App_Data/InventoryImports, found through the request
            // as on the site (the application's paths as its host gives them).
            var site = Path.Combine(Path.GetTempPath(), "requestor-tst-site") + "/";
            Directory.CreateDirectory(Path.Combine(site, "App_Data", "InventoryImports"));
            // A random file name keeps one run from reading another run's file.
            var file = Guid.NewGuid().ToString("D") + ".csv";
            // A header row and two data rows: column 0 holds the name, column 1 the serial and
            // column 2 the memory.
            File.WriteAllText(Path.Combine(site, "App_Data", "InventoryImports", file), "Name,Serial,Memory\nLaptop A,SN-A,16\nLaptop B,SN-B,32\n");
            // .appPath and .appVPath in the AppDomain data give HttpRuntime an application path
            // and virtual root, so the request built next resolves App_Data under the temp site
            // folder. The finally block clears them and HttpContext.Current.
            AppDomain.CurrentDomain.SetData(".appPath", site);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("", "", new StringWriter()));
            try
            {
                // The last step, ImportNextData: the columns mapped in SelectedColumn, then the batch saved.
                var result = InventoryImport.SaveData(file, 0, 20, 0, null, null, null, new[] { new SelectedColumnContainer { FieldId = serial.Id, ColumnIndex = 1 }, new SelectedColumnContainer { FieldId = memory.Id, ColumnIndex = 2 } },
                    category.Id, null, true, ',');
                // SaveChanges stores the batch that SaveData prepared. Its Inserted count must
                // cover both rows.
                IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
                Assert.Equal(2, result.Inserted);
            }
            finally
            {
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appPath", null);
                AppDomain.CurrentDomain.SetData(".appVPath", null);
            }
            DbContextManager.RemoveCurrentThreadDbContext();

            // The items are read back through a new context. Both must be marked as imported, with
            // the text value in ValueString and the number in ValueInt, as the field types
            // require.
            var items = IoCWorker.Resolve<IInventoryService>().GetConfigurationItemsAsIQueryable().Where(ci => ci.CategoryId == category.Id).ToList();
            var laptopB = items.Single(ci => ci.Name == "Laptop B");
            Assert.Equal(2, items.Count);
            Assert.Equal(ConfigurationItemFromEnum.Import, laptopB.From);
            Assert.Equal("SN-B", laptopB.Fields.Single(f => f.FieldId == serial.Id).ValueString);
            Assert.Equal(32, laptopB.Fields.Single(f => f.FieldId == memory.Id).ValueInt);
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}
