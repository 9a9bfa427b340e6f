/*
 * Adds an explicit insert method for scheduler log entries beyond the generic repository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  public interface ITicketSchedulerLogRepository : IGenericRepository<TicketSchedulerLog>
  {
    void InsertTicketSchedulerLog(TicketSchedulerLog log);
  }
}
