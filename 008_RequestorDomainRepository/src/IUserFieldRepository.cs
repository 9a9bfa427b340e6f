/*
 * Combines the generic repository over UserField with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserFieldRepository : IGenericRepository<UserField>, IRepositoryBase
    {
    }
}
