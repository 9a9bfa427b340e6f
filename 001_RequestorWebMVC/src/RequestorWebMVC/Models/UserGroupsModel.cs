using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Groups form of one user's account (Account/_UserGroups): the customer, the internal and
    /// operator groups and the work positions of the user.
    /// </summary>
    public class UserGroupsModel : UserGeneralModel
    {
        /// <summary>
        /// Shows only the customer part of the form.
        /// </summary>
        public bool ShowAsCustomerOnly { get; set; }

        public int? CustomerId { get; set; }

        public List<ExtendedSelectListItem> Customers { get; set; }

        public List<int> InternalGroupIds { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }

        public List<int> OperatorGroupIds { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }

        /// <summary>
        /// Groups the user belongs to through Active Directory; they are not edited here.
        /// </summary>
        public List<AdUserGroup> AdUserGroups { get; set; }

        public bool AnyDepartmentAndWorkPosition { get; set; }

        /// <summary>
        /// The tree of departments the work positions are chosen from.
        /// </summary>
        public DepartmentNode Department { get; set; }

        public List<int> SelectedDepartmentIds { get; set; }

        public List<int> SelectedWorkPositionIds { get; set; }
    }
}
