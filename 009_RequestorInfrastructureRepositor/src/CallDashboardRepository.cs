/*
 * Call dashboard repository that relies entirely on the inherited generic repository members.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallDashboardRepository : GenericRepository<CallDashboard>, ICallDashboardRepository
    {

    }
}
