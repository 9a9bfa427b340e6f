/*
 * Typed repository for Portal entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalRepository : IGenericRepository<Portal>, IRepositoryBase
    {
    }
}
