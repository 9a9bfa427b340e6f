/*
 * Declares sticky note lookups that both take a user provider key: by note id, or a ticket's
 * latest note.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  public interface ITicketStickyNoteRepository : IGenericRepository<TicketStickyNote>
  {
    TicketStickyNote Get(int id, string userProviderKey);
    TicketStickyNote GetLastTicketStickyNote(int ticketId, string userProviderKey, bool isOperator);
  }
}
