/*
 * Typed repository for DashboardItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDashboardItemRepository : IGenericRepository<DashboardItem>, IRepositoryBase
    {
    }
}
