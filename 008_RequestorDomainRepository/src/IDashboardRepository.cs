/*
 * Generic dashboard CRUD plus deferred dashboard queries by user key and role flags; WhereRights
 * has a second overload without the administrator flag, and AllDashboardsForAdmin takes the same
 * three arguments.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDashboardRepository : IGenericRepository<Dashboard>, IRepositoryBase
    {
        IQueryable<Dashboard> WhereRights(string userProviderKey, bool isOperator, bool isEndOrSmartuser, bool isAdministrator);

        IQueryable<Dashboard> WhereRights(string userProviderKey, bool isOperator, bool isEndOrSmartuser);

        IQueryable<Dashboard> AllDashboardsForAdmin(string userProviderKey, bool isOperator, bool isEndOrSmartuser);
    }
}
