/*
 * Exposes call dashboard items through the generic repository, with no extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallDashboardItemRepository : GenericRepository<CallDashboardItem>, ICallDashboardItemRepository
    {

    }
}
