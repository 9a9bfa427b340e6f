using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Stores scheduled tickets, with template fields kept apart from active scheduler fields.
  /// </summary>
  public interface ITicketSchedulerRepository : IGenericRepository<TicketScheduler>
  {
    /// <summary>
    /// Update TEMPLATE fields of TicketScheduler including CreateRequestObject
    /// CANNOT be used for updating ACTIVE schedulers' fields
    /// </summary>
    void UpdateFromTimer(TicketScheduler scheduler);
  }
}
