/*
 * Typed repository for PortalGroup entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalGroupRepository : IGenericRepository<PortalGroup>, IRepositoryBase
    {
    }
}
