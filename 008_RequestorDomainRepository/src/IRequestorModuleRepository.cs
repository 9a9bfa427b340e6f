/*
 * Typed repository for RequestorModule entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IRequestorModuleRepository : IGenericRepository<RequestorModule>, IRepositoryBase
    {
    }
}
