/*
 * Serves the mass actions page's grid of users, narrowed by account storage, by directory group or
 * OU, and by the grid's own filters. UsersDataMultiple reads the cached users and keeps those in
 * the chosen group or OU. It builds a row per user with the highest role and the names of the
 * user's internal and operator groups, then filters, sorts and pages those rows the way the users'
 * list does. LoadADGroups lists a domain's group names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The users' mass actions page that the users' page links to (UsersMultipleSetup.cshtml): its
    /// grid (UsersDataMultiple, by account storage and, for the directory's users, by AD group or OU)
    /// and the directory's groups of a domain controller (LoadADGroups); the actions themselves post
    /// to MultipleUsersAction.
    /// </summary>
    public partial class AccountController
    {
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult UsersMultipleSetup()
        {
            // The page starts with the customers ordered by name and an empty list of directory
            // groups.
            var model = new UsersMultipleSetupJqGridModel(_customerService.Query().OrderBy(o => o.Name).ToList(), null, null);
            model.SetADFilterGroups(new List<string>());

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult UsersDataMultiple(int page, int rows, string sidx, string sord, UserAccountStorageEnum? userStorage, string filter_ad_group, string filter_ou_path, string filter_dc, string filters)
        {
            // Storage defaults to SQL when the grid sends none.
            var storage = userStorage ?? UserAccountStorageEnum.SQL;
            IEnumerable<MembershipUserR> users = MembershipR.GetAllCachedUsers(storage).ToList();

            // The directory's users narrow to an AD group (as the groups' cache holds it) or an OU.
            if (!string.IsNullOrEmpty(filter_ad_group))
            {
                // Every group named filter_ad_group adds its members' ids, from any domain when
                // filter_dc is null; a user in any of those groups stays.
                var groupUsers = _adUserGroupService.GetAdUserGroups().Where(g => g.Name == filter_ad_group && (filter_dc == null || g.Domain == filter_dc)).SelectMany(g => g.Users.Select(u => u.Id)).ToList();
                users = users.Where(u => groupUsers.Contains(u.UserProviderKey));
            }
            if (!string.IsNullOrEmpty(filter_ou_path))
            {
                // When both a group and an OU are given, only users found in both stay.
                var ouUsers = GetOUPathUserProviderKeys(filter_ou_path, filter_dc);
                users = users.Where(u => ouUsers.Contains(u.UserProviderKey));
            }

            // Group memberships are read once per request and then matched to each user in memory.
            var internalGroups = _internalGroupService.GetAllAsQueryable().Select(g => new { g.Name, Users = g.Users.Select(u => u.UserProviderKey) }).ToList();
            var operatorGroups = _operatorGroupService.GetAllAsQueryable().Select(g => new { g.Name, Users = g.Users.Select(u => u.UserProviderKey) }).ToList();

            IQueryable<GridUserRow> dataRows = users.Select(u =>
            {
                var row = ConvertUserToGridUserRow(u);
                row.Role = u.HighestRoleInt;
                // A user in no group gets an empty string, not null.
                row.InternalGroups = string.Join(", ", internalGroups.Where(g => g.Users.Contains(u.UserProviderKey)).Select(g => g.Name));
                row.OperatorGroups = string.Join(", ", operatorGroups.Where(g => g.Users.Contains(u.UserProviderKey)).Select(g => g.Name));
                return row;
            }).AsQueryable();
            if (!string.IsNullOrEmpty(filters))
            {
                dataRows = dataRows.Where(new JqGridFiltersHelper(filters).GetWhereCondition<GridUserRow>());
            }

            // Only the row's own columns sort, and Tags is excluded; anything else sorts by user
            // name, as in UsersData.
            var sortColumn = sidx != null && typeof(GridUserRow).GetProperty(sidx) != null && sidx != "Tags" ? sidx : "UserName";
            dataRows = dataRows.OrderBy(sortColumn + (sord == "desc" ? " descending" : " ascending"));

            int totalRecords = dataRows.Count();
            // This lookup gives each page row its customers; the cached users' keys must be
            // unique, since ToDictionary throws on a duplicate.
            var usersByKey = users.ToDictionary(u => u.UserProviderKey);

            // Unlike UsersData, this action answers a POST, so AllowGet is not needed.
            return Json(new
            {
                page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = dataRows.Skip((page - 1) * rows).Take(rows).ToList().Select(r => new
                {
                    r.UserProviderKey, r.Domain, r.UserName, r.FullName, r.Email, r.Role,
                    Customers = usersByKey[r.UserProviderKey].Customers,
                    r.InternalGroups, r.OperatorGroups, r.IsApproved, r.IsLockedOut
                })
            });
        }

        /// <summary>
        /// The names of the directory's groups on the domain controller of the given domain.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult LoadADGroups(string domain)
        {
            return Json(ActiveDirecotryUtils.GetActiveDirectoryGroups(domain).Select(g => g.Name).ToList());
        }
    }
}
