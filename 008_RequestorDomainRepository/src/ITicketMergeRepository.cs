/*
 * Combines the generic repository over TicketMerge with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketMergeRepository : IGenericRepository<TicketMerge>, IRepositoryBase
    {
    }
}
