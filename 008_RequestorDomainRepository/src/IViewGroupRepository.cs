/*
 * Combines the generic repository over ViewGroup with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IViewGroupRepository : IGenericRepository<ViewGroup>, IRepositoryBase
    {
    }
}
