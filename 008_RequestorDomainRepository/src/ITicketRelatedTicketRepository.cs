/*
 * Declares lookups of links between tickets for one ticket, either limited to tree relations or
 * taken in both directions.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Domain.Repository
{
  public interface ITicketRelatedTicketRepository : IGenericRepository<TicketRelatedTicket>
  {
    List<TicketRelatedTicket> GetTicketRelatedTickets(int ticketId, bool onlyTreeRelations);
    List<TicketRelatedTicket> GetTicketRelatedTicketsBothDirections(int ticketId);
  }
}
