/*
 * Combines the generic repository over TicketStateLog with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketStateLogRepository : IGenericRepository<TicketStateLog>, IRepositoryBase
    {
    }
}
