/*
 * Combines the generic repository over TicketMessageSatisfaction with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketMessageSatisfactionRepository : IGenericRepository<TicketMessageSatisfaction>, IRepositoryBase
    {
    }
}
