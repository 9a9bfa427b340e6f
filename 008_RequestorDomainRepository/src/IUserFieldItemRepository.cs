/*
 * Combines the generic repository over UserFieldItem with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserFieldItemRepository : IGenericRepository<UserFieldItem>, IRepositoryBase
    {
    }
}
