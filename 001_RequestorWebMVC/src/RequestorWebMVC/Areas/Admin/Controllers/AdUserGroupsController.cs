/*
 * Serves the admin pages for directory user groups: list and detail views, the JSON rows their
 * grids request, and two POST actions that change a group's type and its automatic role settings.
 * Group data comes from IAdUserGroupService, while member users and role repair go through
 * MembershipR. The grid actions load the rows, filter and sort them in memory, then page them.
 * RoleFitsGroupType decides whether a user's roles are correct, both for the detail page's error
 * count and for the users grid's OK/ERROR column.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The directory (AD) user groups that the sign-in and the users' synchronisation keep: their list
    /// (Index with 010's _AdUserGroupsList), a group's page (010's AdUserGroupDetail with its users,
    /// _AdUsersList, and nested groups tabs), its type and its automatic role settings, over
    /// IAdUserGroupService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class AdUserGroupsController : Controller
    {
        private readonly IAdUserGroupService _adUserGroupService;

        public AdUserGroupsController(IAdUserGroupService adUserGroupService)
        {
            _adUserGroupService = adUserGroupService;
        }

        public ActionResult Index()
        {
            return View(new AdUserGroupsListModel());
        }

        /// <summary>
        /// The list's grid: every group, or the nested groups of the group id names; jqGrid's filter
        /// toolbar sends the searched columns by name.
        /// </summary>
        public JsonResult AdUserGroupsData(string id, int page, int rows, string sidx, string sord, string Name, string Domain, AdUserGroupTypeEnum? Type)
        {
            // A null from the service becomes an empty set, so the grid gets zero records. The
            // projection runs in the query, and the first ToList moves the text filters into
            // memory, where the case-insensitive IndexOf matches a substring anywhere, e.g. Name
            // "sale" matches "Sales EU".
            var groups = (_adUserGroupService.GetAdUserGroupsWithUsersCount(id) ?? Enumerable.Empty<AdUserGroupWithUsersCount>().AsQueryable())
                .Select(sl => new
                {
                    sl.AdUserGroup.Id,
                    sl.AdUserGroup.Name,
                    sl.AdUserGroup.Domain,
                    sl.AdUserGroup.Type,
                    sl.UsersCount,
                    NestedGroupsCount = sl.AdUserGroup.ChildrenGroups.Count,
                    sl.ErrorsCount
                })
                .ToList()
                .Where(w => (string.IsNullOrEmpty(Name) || (w.Name ?? "").IndexOf(Name, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (string.IsNullOrEmpty(Domain) || (w.Domain ?? "").IndexOf(Domain, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (!Type.HasValue || w.Type == Type.Value))
                .ToList();

            // Sorts by reflection over the anonymous row type, so sidx must equal one of its
            // property names exactly; a null or unknown name falls back to Name.
            var sortProperty = groups.GetType().GetGenericArguments()[0].GetProperty(sidx ?? "") ?? groups.GetType().GetGenericArguments()[0].GetProperty("Name");
            // Any sord other than "desc", including null, sorts ascending.
            var ordered = sord == "desc" ? groups.OrderByDescending(o => sortProperty.GetValue(o)) : groups.OrderBy(o => sortProperty.GetValue(o));

            return Json(new
            {
                page,
                total = Math.Ceiling(groups.Count / Convert.ToSingle(rows)),
                records = groups.Count,
                rows = ordered.Skip((page - 1) * rows).Take(rows).Select(sl => new { sl.Id, sl.Name, sl.Domain, Type = (int)sl.Type, sl.UsersCount, sl.NestedGroupsCount, sl.ErrorsCount })
            }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult AdUserGroupDetail(string id)
        {
            var group = _adUserGroupService.GetAdUserGroups().FirstOrDefault(f => f.Id == id);
            if (group == null)
            {
                return HttpNotFound();
            }

            // ErrorsCount counts the members whose role names fail RoleFitsGroupType, so a
            // NotSpecified group shows zero errors. Roles offers every RolesEnum value with its
            // localized text.
            return View(new AdUserGroupDetailModel()
            {
                Id = group.Id,
                Name = group.Name,
                Type = group.Type,
                DefaultRole = group.DefaultRole,
                SetDefaultRoleForUsersWithoutRole = group.SetDefaultRoleForUsersWithoutRole,
                RepairRoles = group.RepairRoles,
                ErrorsCount = group.Users.Count(u => !RoleFitsGroupType(u.Roles.Select(r => r.Role.Name), group.Type)),
                NestedGroupsCount = group.ChildrenGroups.Count,
                Roles = Enum.GetValues(typeof(RolesEnum)).Cast<RolesEnum>().Select(r => new SelectListItem() { Value = r.ToString(), Text = Languages.GetText(r) }).ToList()
            });
        }

        public PartialViewResult PartialUsers(string id)
        {
            var group = _adUserGroupService.Get(id);

            // The role column is shown only for an existing group that has a type; an unknown id
            // still renders the partial, with ShowRoleInfo false.
            return PartialView("_AdUsersList", new AdUserGroupsListModel() { GroupId = id, ShowRoleInfo = group != null && group.Type != AdUserGroupTypeEnum.NotSpecified });
        }

        public PartialViewResult PartialNestedGroups(string id)
        {
            return PartialView("_AdUserGroupsList", new AdUserGroupsListModel() { GroupId = id });
        }

        /// <summary>
        /// The group's users for _AdUsersList's grid; RoleState says whether a user's roles fit the
        /// group's type (as IAdUserGroupService counts errors), Role filters by the highest role.
        /// </summary>
        public JsonResult UsersData(string id, int page, int rows, string sidx, string sord, string UserName, string FullName, string Email, string RoleState, int? Role)
        {
            var group = _adUserGroupService.Get(id);
            var users = new List<MembershipUserR>();
            if (group != null)
            {
                // Without a group the user list stays empty, so the projection below never reads
                // the null group.
                users = MembershipR.GetUsersByUserProviderKeys(group.Users.Select(u => u.Id).ToList());
            }

            var data = users
                .Select(u => new
                {
                    u.UserProviderKey,
                    u.UserName,
                    u.FullName,
                    u.Email,
                    RoleState = group.Type == AdUserGroupTypeEnum.NotSpecified ? null : (RoleFitsGroupType((u.Roles ?? new List<RolesEnum>()).Select(r => r.ToString()), group.Type) ? "OK" : "ERROR"),
                    u.HighestRoleInt
                })
                .Where(w => (string.IsNullOrEmpty(UserName) || (w.UserName ?? "").IndexOf(UserName, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (string.IsNullOrEmpty(FullName) || (w.FullName ?? "").IndexOf(FullName, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (string.IsNullOrEmpty(Email) || (w.Email ?? "").IndexOf(Email, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (string.IsNullOrEmpty(RoleState) || w.RoleState == RoleState)
                    && (!Role.HasValue || (Role.Value == -1 ? !w.HighestRoleInt.HasValue : w.HighestRoleInt == Role.Value)))
                .ToList();

            // Here sidx is ignored and rows are ordered by UserName only.
            var ordered = sord == "desc" ? data.OrderByDescending(o => o.UserName) : data.OrderBy(o => o.UserName);

            return Json(new
            {
                page,
                total = Math.Ceiling(data.Count / Convert.ToSingle(rows)),
                records = data.Count,
                rows = ordered.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new
                {
                    Avatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(sl.UserProviderKey, "timeline-badge badge-small")),
                    sl.UserProviderKey, sl.UserName, sl.FullName, sl.Email, sl.RoleState, sl.HighestRoleInt
                })
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult SetupAdUserGroupType(string id, AdUserGroupTypeEnum type)
        {
            int errorsCount;
            // success and errorsCount come from the service. The reply also carries the type's
            // number and display name for the caller to show.
            bool success = _adUserGroupService.SetAdUserGroupType(id, type, out errorsCount);

            return Json(new { success, groupType = (int)type, groupTypeName = Languages.GetDisplayName(type), errorsCount });
        }

        [HttpPost]
        public JsonResult SetupAutomaticRoleSettings(string id, RolesEnum role, bool setDefaultRoleForUsersWithoutRole, bool repairRoles)
        {
            // The settings are stored first and the group is fetched again afterwards, so the
            // repair pass receives the group as just saved.
            _adUserGroupService.SetAdUserGroupAutomaticRoleSettings(id, role, setDefaultRoleForUsersWithoutRole, repairRoles);

            // The number that MembershipR returns for users given or corrected a role is sent back
            // as CountOfSetAndRepairedUsers.
            int count = MembershipR.SetAndRepairRoleForUsersInGroup(_adUserGroupService.Get(id), MembershipR.GetUser());

            return Json(new { CountOfSetAndRepairedUsers = count });
        }

        /// <summary>
        /// The roles a member of a typed group needs, as IAdUserGroupService counts its errors.
        /// </summary>
        private static bool RoleFitsGroupType(IEnumerable<string> roles, AdUserGroupTypeEnum type)
        {
            // OperatorGroup needs the Operator role, and InternalGroup needs SuperOperator or
            // Administrator. For example, an Administrator without Operator in an operator group
            // counts as an error. Every other type, NotSpecified included, fits.
            switch (type)
            {
                case AdUserGroupTypeEnum.OperatorGroup:
                    return roles.Contains(RolesEnum.Operator.ToString());
                case AdUserGroupTypeEnum.InternalGroup:
                    return roles.Contains(RolesEnum.SuperOperator.ToString()) || roles.Contains(RolesEnum.Administrator.ToString());
                default:
                    return true;
            }
        }
    }
}
