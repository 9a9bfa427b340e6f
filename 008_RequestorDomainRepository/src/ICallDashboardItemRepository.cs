/*
 * Typed repository for CallDashboardItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallDashboardItemRepository : IGenericRepository<CallDashboardItem>, IRepositoryBase
    {
    }
}
