/*
 * Typed repository for PriorityValue entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPriorityValueRepository : IGenericRepository<PriorityValue>, IRepositoryBase
    {
    }
}
