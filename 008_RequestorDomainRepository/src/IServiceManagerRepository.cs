/*
 * Typed repository for ServiceManager entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceManagerRepository : IGenericRepository<ServiceManager>, IRepositoryBase
    {
    }
}
