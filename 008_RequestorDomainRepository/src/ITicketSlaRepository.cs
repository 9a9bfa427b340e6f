/*
 * Declares an SLA record query plus two bulk deletes of active records, one limited to a single
 * SLA id and one with no filter.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Domain.Repository
{
  public interface ITicketSlaRepository : IGenericRepository<TicketSla>
  {
    /// <summary>
    /// Order by HistoryIndex
    /// Include SlaGoal
    /// </summary>
    IQueryable<TicketSla> QueryMaxHistoryIndex();

    void BulkDeleteActive(int slaId);

    void BulkDeleteActive();
  }
}
