/*
 * Typed repository for InternalGroupUser entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInternalGroupUserRepository : IGenericRepository<InternalGroupUser>, IRepositoryBase
    {
    }
}
