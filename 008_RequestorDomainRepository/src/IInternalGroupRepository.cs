/*
 * Generic internal group CRUD plus a deferred IQueryable of groups for one user key.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInternalGroupRepository : IGenericRepository<InternalGroup>, IRepositoryBase
    {
        IQueryable<InternalGroup> GetInternalGroupsForUser(string userProviderKey);
    }
}
