/*
 * Adds no queries of its own to the generic repository for dashboard user settings.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class DashboardUserSettingRepository : GenericRepository<DashboardUserSetting>, IDashboardUserSettingRepository
    {
    }
}
