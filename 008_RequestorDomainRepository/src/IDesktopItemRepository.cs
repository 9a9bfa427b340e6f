/*
 * Typed repository for DesktopItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDesktopItemRepository : IGenericRepository<DesktopItem>, IRepositoryBase
    {
    }
}
