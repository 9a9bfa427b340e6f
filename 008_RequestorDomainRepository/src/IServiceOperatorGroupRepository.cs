/*
 * Typed repository for ServiceOperatorGroup entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceOperatorGroupRepository : IGenericRepository<ServiceOperatorGroup>, IRepositoryBase
    {
    }
}
