/*
 * Builds the program's Web API configuration in memory for each request and adds a handler that
 * signs the caller in as "admin", then queries /odata over the migrated database. Tests seed rows
 * through the repositories and unit of work and remove the thread's DbContext. They then check
 * filtering, ordering, paging, counting, projection, composite and integer keys, and navigation.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// /odata as the program configures it (RegisterApiRoutes, then RegisterODataRoutes), served in memory over the
    /// migrated database, for a signed-in caller.
    /// </summary>
    [Collection("database")]
    public class ODataDatabaseTests
    {
        /// <summary>
        /// Puts a principal named "admin" with no roles on each request's context before the
        /// request reaches the routes. A GenericIdentity with a non-empty name counts as
        /// authenticated.
        /// </summary>
        private class SignedIn : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                request.GetRequestContext().Principal = new GenericPrincipal(new GenericIdentity("admin"), new string[0]);
                return base.SendAsync(request, cancellationToken);
            }
        }

        private static JObject Get(string path)
        {
            // A new configuration is built on each call, so requests share no configuration state.
            // HttpServer handles the client's requests in process, so the localhost address is
            // never resolved over a network.
            var config = new HttpConfiguration();
            MvcApplication.RegisterApiRoutes(config);
            MvcApplication.RegisterODataRoutes(config);
            config.MessageHandlers.Add(new SignedIn());
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var response = client.GetAsync("http://localhost/odata/" + path).Result;
                string body = response.Content.ReadAsStringAsync().Result;
                // A non-OK status fails the test with the path and the response body in the
                // message.
                Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + body);
                // The context used while serving is removed so that the next request or seed
                // starts with a new one.
                DbContextManager.RemoveCurrentThreadDbContext();
                return JObject.Parse(body);
            }
        }

        private static Ticket NewTicket(string subject)
        {
            // The ticket's per-type number is taken from the counter repository before the ticket
            // is inserted.
            var ticket = new Ticket { Subject = subject, TicketType = TicketTypeEnum.Incident, CreatedUTC = DateTime.UtcNow,
                TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Incident) };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket;
        }

        [Fact]
        public void Tickets_FilterOrderByTopCountAndSelect()
        {
            foreach (var subject in new[] { "OData b", "OData c", "OData a" })
                NewTicket(subject);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Descending order on Subject puts "OData c" before "OData b" before "OData a", and
            // $top=2 keeps the first two while $count reports the filtered total. $select=Subject
            // leaves TicketREF out of each row.
            var page = Get("Tickets?$filter=startswith(Subject,'OData ')&$orderby=Subject desc&$top=2&$count=true&$select=Subject");
            Assert.Equal(3, (int)page["@odata.count"]);
            Assert.Equal(new[] { "OData c", "OData b" }, page["value"].Select(t => (string)t["Subject"]));
            Assert.Null(page["value"][0]["TicketREF"]);
        }

        [Fact]
        public void CompositeAndIntKeys_FindTheirRowsAndNavigate()
        {
            var ticket = NewTicket("OData composite");
            // Disabled, so that the scheme, which has no urgencies or impacts, is offered to no new ticket.
            var priority = new Priority { Name = "OData priority", PriorityType = PriorityTypeEnum.PriorityMatrix, Disabled = true };
            IoCWorker.Resolve<IPriorityRepository>().Insert(priority);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // The link row's key includes PriorityId, so the priority is saved first to get its
            // Id.
            IoCWorker.Resolve<ITicketPriorityRepository>().Insert(new TicketPriority { TicketId = ticket.Id, PriorityId = priority.Id });
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // Each part of a composite key is named in the URL, for example
            // TicketPriorities(TicketId=7,PriorityId=3).
            string key = "TicketPriorities(TicketId=" + ticket.Id + ",PriorityId=" + priority.Id + ")";
            Assert.Equal(priority.Id, (int)Get(key)["PriorityId"]);
            // Appending "/Ticket" follows the navigation from the link row to its ticket.
            Assert.Equal("OData composite", (string)Get(key + "/Ticket")["Subject"]);
            // On an integer-keyed priority, PriorityType must come back as an object whose
            // PriorityTypeName is the enum member's name.
            Assert.Equal("PriorityMatrix", (string)Get("Priorities(" + priority.Id + ")/PriorityType")["PriorityTypeName"]);
        }
    }
}
