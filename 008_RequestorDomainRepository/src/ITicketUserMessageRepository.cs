using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Messages posted on tickets.
  /// </summary>
  public interface ITicketUserMessageRepository : IGenericRepository<TicketUserMessage>
  {
    /// <summary>
    /// Return all TicketUserMessages related to the ticket including their associated TicketUserMessageAttachments and GroupLanguages
    /// </summary>
    List<TicketUserMessage> GetTicketUserMessages(int ticketId);

    /// <summary>
    /// The unique id is checked per mailbox, so a fetched email is not imported twice.
    /// </summary>
    bool DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages(int mailboxId, string uniqueId);
  }
}
