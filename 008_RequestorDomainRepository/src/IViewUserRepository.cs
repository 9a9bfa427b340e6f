/*
 * Combines the generic repository over ViewUser with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewUserRepository : IGenericRepository<ViewUser>, IRepositoryBase
    {
    }
}
