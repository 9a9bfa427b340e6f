/*
 * Combines the generic repository over TicketMetrics with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketMetricsRepository : IGenericRepository<TicketMetrics>, IRepositoryBase
    {
    }
}
