/*
 * Combines the generic repository over ViewGroupUser with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewGroupUserRepository : IGenericRepository<ViewGroupUser>, IRepositoryBase
    {
    }
}
