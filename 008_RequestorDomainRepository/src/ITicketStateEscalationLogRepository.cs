/*
 * Combines the generic repository over TicketStateEscalationLog with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketStateEscalationLogRepository : IGenericRepository<TicketStateEscalationLog>, IRepositoryBase
    {
    }
}
