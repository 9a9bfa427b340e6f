/*
 * Repository contract for AdUserGroup; inherits generic and base members, adds none.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAdUserGroupRepository : IGenericRepository<AdUserGroup>, IRepositoryBase
    {
    }
}
