/*
 * Typed repository for PortalSpace entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalSpaceRepository : IGenericRepository<PortalSpace>, IRepositoryBase
    {
    }
}
