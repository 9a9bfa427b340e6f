/*
 * Builds dashboard queries filtered by what one user may see, and returns them as IQueryable so
 * callers can add more filters and the whole predicate runs in the database. All three methods
 * share one visibility test. A private dashboard is visible only to its owner. A shared one is
 * visible to its owner, to operators when AllOperators is set, and to end or smart users when
 * AllUsers is set. When RestrictVisibility is set, it is also visible to a user listed among its
 * operator groups' users, its dashboard users, its internal groups' users or its customers' users.
 * The overload with isAdministrator widens this test, and AllDashboardsForAdmin returns its
 * complement among shared dashboards.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class DashboardRepository : GenericRepository<Dashboard>, IDashboardRepository
    {
        /// <summary>
        /// Returns the dashboards this user can see through ownership, role flags or membership.
        /// Because &amp;&amp; binds tighter than ||, the first clause reads as (Private and owned),
        /// the same as the explicitly parenthesised form in the overload below. With isOperator
        /// false, AllOperators alone never grants access.
        /// </summary>
        public IQueryable<Dashboard> WhereRights(string userProviderKey, bool isOperator, bool isEndOrSmartuser)
        {
            return dbSet.Where(wh => wh.ShareType == DashboardShareEnum.Private && wh.OwnerKey == userProviderKey
                            || (wh.ShareType == DashboardShareEnum.Sharing
                                && (wh.OwnerKey == userProviderKey
                                    || (wh.AllOperators && isOperator)
                                    || (wh.AllUsers && isEndOrSmartuser)
                                    || (wh.RestrictVisibility &&
                                        (wh.OperatorGroups.SelectMany(sl => sl.Users)
                                            .Any(an => an.UserProviderKey == userProviderKey) ||
                                         wh.DashboardUsers.Any(an => an.UserProviderKey == userProviderKey) ||
                                         wh.InternalGroups.SelectMany(sl => sl.Users)
                                             .Any(an => an.UserProviderKey == userProviderKey) ||
                                         wh.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey)
                                             .Any(an => an == userProviderKey))))));
        }

        /// <summary>
        /// Adds one clause to the shared test: when isAdministrator is true, every Sharing
        /// dashboard matches whatever its flags or memberships, while other users' private
        /// dashboards stay hidden.
        /// </summary>
        public IQueryable<Dashboard> WhereRights(string userProviderKey, bool isOperator, bool isEndOrSmartuser, bool isAdministrator)
        {
            return dbSet.Where(wh => (wh.ShareType == DashboardShareEnum.Private && wh.OwnerKey == userProviderKey)
                                     || (wh.ShareType == DashboardShareEnum.Sharing
                                         && (wh.OwnerKey == userProviderKey
                                             || (wh.AllOperators && isOperator)
                                             || (wh.AllUsers && isEndOrSmartuser)
                                             || (wh.RestrictVisibility &&
                                                 (wh.OperatorGroups.SelectMany(sl => sl.Users)
                                                     .Any(an => an.UserProviderKey == userProviderKey) ||
                                                  wh.DashboardUsers.Any(an => an.UserProviderKey == userProviderKey) ||
                                                  wh.InternalGroups.SelectMany(sl => sl.Users)
                                                      .Any(an => an.UserProviderKey == userProviderKey) ||
                                                  wh.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey)
                                                      .Any(an => an == userProviderKey)))) || (isAdministrator && wh.ShareType == DashboardShareEnum.Sharing)));

        }

        /// <summary>
        /// RestrictVisibility deszteklése? Nem, mert pl. admin esetén miért ne adna hozzáférhetőséget további lekérdezéshez ?
        /// Pl. web felület esetén háttérben is ugye ez fut (nem csak lista) ezért kiszűrve...
        /// </summary>
        public IQueryable<Dashboard> AllDashboardsForAdmin(string userProviderKey, bool isOperator, bool isEndOrSmartuser)
        {
            // Negates the whole visibility test and keeps only Sharing dashboards, so private
            // dashboards never appear here. For example, a shared dashboard with AllUsers set is
            // excluded when isEndOrSmartuser is true and included when it is false. The union of
            // this result with the three-argument WhereRights equals the administrator overload
            // with isAdministrator true.
            return dbSet.Where(wh => !((wh.ShareType == DashboardShareEnum.Private && wh.OwnerKey == userProviderKey)
                                       || (wh.ShareType == DashboardShareEnum.Sharing
                                           && (wh.OwnerKey == userProviderKey
                                               || (wh.AllOperators && isOperator)
                                               || (wh.AllUsers && isEndOrSmartuser)
                                               || (wh.RestrictVisibility &&
                                                   (wh.OperatorGroups.SelectMany(sl => sl.Users)
                                                        .Any(an => an.UserProviderKey == userProviderKey) ||
                                                    wh.DashboardUsers.Any(an => an.UserProviderKey == userProviderKey) ||
                                                    wh.InternalGroups.SelectMany(sl => sl.Users)
                                                        .Any(an => an.UserProviderKey == userProviderKey) ||
                                                    wh.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey)
                                                        .Any(an => an == userProviderKey))))))
                                     && wh.ShareType == DashboardShareEnum.Sharing);
        }
    }
}
