/*
 * Combines the generic repository over UserTag with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserTagRepository : IGenericRepository<UserTag>, IRepositoryBase
    {
    }
}
