using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// A grid of directory groups (_AdUserGroupsList: every group, or a group's nested groups) or of a
    /// group's users (_AdUsersList). GroupId is empty for the list of every group; ShowRoleInfo
    /// shows the users' role state, which a typed group has.
    /// </summary>
    public class AdUserGroupsListModel
    {
        public string GroupId { get; set; }

        public bool ShowRoleInfo { get; set; }
    }

    /// <summary>
    /// The directory group's page (AdUserGroupDetail): its type, automatic role settings and counts.
    /// </summary>
    public class AdUserGroupDetailModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public AdUserGroupTypeEnum Type { get; set; }

        public int intType { get { return (int)Type; } }

        public RolesEnum? DefaultRole { get; set; }

        public bool SetDefaultRoleForUsersWithoutRole { get; set; }

        public bool RepairRoles { get; set; }

        public int ErrorsCount { get; set; }

        public int NestedGroupsCount { get; set; }

        public IEnumerable<SelectListItem> Roles { get; set; }
    }
}
