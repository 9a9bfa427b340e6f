/*
 * Typed repository for DashboardUserSetting entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDashboardUserSettingRepository : IGenericRepository<DashboardUserSetting>, IRepositoryBase
    {
    }
}
