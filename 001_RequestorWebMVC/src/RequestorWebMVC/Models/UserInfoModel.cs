using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Contact card of one user (Account/_UserInfo, _DetailInventory). With an unknown user the
    /// User and the names are null and RoleName tells that the user does not exist.
    /// </summary>
    public class UserInfoModel
    {
        public MembershipUserR User { get; set; }

        public string UserProviderKey { get; set; }

        public string UserName { get; set; }

        public string FullName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string RoleName { get; set; }

        /// <summary>
        /// The highest role as its number, null without a role.
        /// </summary>
        public int? Role { get; set; }

        public bool IsOperator { get; set; }

        public string Email { get; set; }

        public List<string> Phones { get; set; }

        public string NoteBesideName { get; set; }

        public string SkypeName { get; set; }

        public string FacebookUrl { get; set; }

        public string TwitterUrl { get; set; }

        public string IcqNumber { get; set; }

        public string AdditionalInformation { get; set; }

        /// <summary>
        /// Only for an administrator viewing the card.
        /// </summary>
        public string AdminNote { get; set; }

        /// <summary>
        /// Only for an operator viewing the card.
        /// </summary>
        public string OperatorNote { get; set; }

        public List<CompanyOrganizationNode> WorkPositions { get; set; }

        /// <summary>
        /// Configuration items of an operator; null for other users.
        /// </summary>
        public int? InventoryCount { get; set; }

        public List<ConfigurationItem> InventoryItems { get; set; }
    }
}
