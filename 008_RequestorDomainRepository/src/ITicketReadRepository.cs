namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Tracks which users have already read a ticket, keyed by user provider key.
  /// </summary>
  public interface ITicketReadRepository : IGenericRepository<Model.Entities.TicketRead>
  {
    /// <summary>
    /// Mark ticket as already read by given user (by his providerKey)
    /// Returns true if ticketRead was inserted/done
    /// </summary>
    bool SetTicketAsRead(int ticketId, string userProviderKey);
    /// <summary>
    /// Delete all links about reading this ticket, required on some changes
    /// </summary>
    void DeleteTicketReads(int ticketId, string exceptUserProviderKey);
  }
}
