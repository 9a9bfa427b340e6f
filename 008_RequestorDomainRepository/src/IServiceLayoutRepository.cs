/*
 * Typed repository for ServiceLayout entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceLayoutRepository : IGenericRepository<ServiceLayout>, IRepositoryBase
    {
    }
}
