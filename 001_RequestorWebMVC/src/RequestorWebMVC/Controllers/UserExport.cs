/*
 * Holds one user's exported data (identity, contact details, role flags, phones, field data,
 * secondary emails, group names, company and tags) and derives a single highest role from the role
 * flags.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Roles;

namespace RequestorWebMVC.Controllers
{
    public class UserExport
    {
        public string Id { get; set; }
        public UserDetail UserDetail { get; set; }
        public string UserName { get; set; }
        public bool IsApproved { get; set; }
        public string Email { get; set; }
        public UserAccountStorageEnum AccountStorage { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// The five role flags are independent settable booleans, so several can be true at once;
        /// HighestRole reduces them to one value.
        /// </summary>
        public bool IsEndUser { get; set; }
        public bool IsSmartUser { get; set; }
        public bool IsOperator { get; set; }
        public bool IsSuperOperator { get; set; }
        public bool IsAdministrator { get; set; }
        public ICollection<UserPhone> Phones { get; set; }
        public List<UserFieldData> UserFieldData { get; set; }
        public List<UserSecondaryEmail> SecondaryEmails { get; set; }
        public IEnumerable<string> OperatorGroupNames { get; set; }
        public string CompanyName { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public RolesEnum? HighestRole
        {
            get
            {
                // Flags are checked from Administrator down to EndUser and the first true one
                // wins, so IsOperator and IsEndUser both true yields Operator.
                if (IsAdministrator)
                    return RolesEnum.Administrator;
                else if (IsSuperOperator)
                    return RolesEnum.SuperOperator;
                else if (IsOperator)
                    return RolesEnum.Operator;
                else if (IsSmartUser)
                    return RolesEnum.SmartUser;
                else if (IsEndUser)
                    return RolesEnum.EndUser;
                
                // Reached only when all five role flags are false.
                return null;
            }
        }

    }
}
