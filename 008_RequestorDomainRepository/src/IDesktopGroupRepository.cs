/*
 * Typed repository for DesktopGroup entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDesktopGroupRepository : IGenericRepository<DesktopGroup>, IRepositoryBase
    {
    }
}
