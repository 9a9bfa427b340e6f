/*
 * Typed repository for DesktopView entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDesktopViewRepository : IGenericRepository<DesktopView>, IRepositoryBase
    {
    }
}
