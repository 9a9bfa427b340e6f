/*
 * Typed repository for OperatorGroupUser entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IOperatorGroupUserRepository : IGenericRepository<OperatorGroupUser>, IRepositoryBase
    {
    }
}
