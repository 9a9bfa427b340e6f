/*
 * Typed repository for CallDashboard entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallDashboardRepository : IGenericRepository<CallDashboard>, IRepositoryBase
    {
    }
}
