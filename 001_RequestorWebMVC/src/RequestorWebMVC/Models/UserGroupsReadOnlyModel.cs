using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Read-only groups of one user (Account/_UserGroupsReadOnly); each list is shown as one
    /// comma-separated text.
    /// </summary>
    public class UserGroupsReadOnlyModel
    {
        public MembershipUserR User { get; set; }

        public string Customer { get; set; }

        public string InternalGroups { get; set; }

        public string OperatorGroups { get; set; }

        public List<AdUserGroup> AdUserGroups { get; set; }

        public bool AnyDepartmentAndWorkPosition { get; set; }

        public string Departments { get; set; }

        public string WorkPositions { get; set; }
    }
}
