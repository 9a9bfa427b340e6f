/*
 * Combines the generic repository over TicketWatch with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITicketWatchRepository : IGenericRepository<TicketWatch>, IRepositoryBase
    {
    }
}
