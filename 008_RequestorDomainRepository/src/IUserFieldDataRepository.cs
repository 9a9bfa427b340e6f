/*
 * Combines the generic repository over UserFieldData with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserFieldDataRepository : IGenericRepository<UserFieldData>, IRepositoryBase
    {
    }
}
