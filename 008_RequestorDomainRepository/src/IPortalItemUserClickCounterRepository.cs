/*
 * Typed repository for PortalItemUserClickCounter entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalItemUserClickCounterRepository : IGenericRepository<PortalItemUserClickCounter>, IRepositoryBase
    {
    }
}
