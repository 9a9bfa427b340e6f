using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Tickets;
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
    /// The ticket jobs (issue 26) through the program's own services, as IoCWorker joins them, on the
    /// migrated database.
    /// </summary>
    [Collection("database")]
    public class TicketJobsDatabaseTests
    {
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
            Assert.Equal(incident.Id, tickets.GetTicketId(incident.TicketREF));
            Assert.Equal(endUserTicket.Id, tickets.GetTicketId(endUserTicket.TicketREF));
            Assert.Equal(endUserTicket.TicketREF, tickets.GetTicketREF(endUserTicket.Id));
            // A reference no ticket has gives no id, so the ticket screen says it doesn't exist.
            Assert.Null(tickets.GetTicketId("CHG-999999"));
        }

        [Fact]
        public void ListExport_SortsAsTheListsGridSends()
        {
            Insert(TicketTypeEnum.Incident, 9101, "Older");
            var newest = Insert(TicketTypeEnum.Incident, 9102, "Newest");
            DbContextManager.RemoveCurrentThreadDbContext();

            var query = IoCWorker.Resolve<ITicketService>().QueryTicketList("operator-key", true, true, false, BaseTicketSetEnum.SuperOperator);
            Assert.Equal(newest.Id, TicketList.MakeSorting(query, "ticket.Id", true).First().ticket.Id);
        }
    }
}
