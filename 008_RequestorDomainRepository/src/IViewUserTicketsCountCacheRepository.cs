/*
 * Combines the generic repository over ViewUserTicketsCountCache with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewUserTicketsCountCacheRepository : IGenericRepository<ViewUserTicketsCountCache>, IRepositoryBase
    {
    }
}
