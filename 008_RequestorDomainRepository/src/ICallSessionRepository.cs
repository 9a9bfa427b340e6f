/*
 * Typed repository for CallSession entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallSessionRepository : IGenericRepository<CallSession>, IRepositoryBase
    {
    }
}
