/*
 * Combines the generic repository over UserFieldData, the entity IUserFieldDataRepository also
 * serves, with IRepositoryBase.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserFieldInUserRepository : IGenericRepository<UserFieldData>, IRepositoryBase
    {
    }
}
