using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Account form of one user (Account/_UserAccount): the user fields in their configured order,
    /// the account state and where to go after saving.
    /// </summary>
    public class UserAccountModel : UserGeneralModel
    {
        public string UserName { get; set; }

        public bool IsApproved { get; set; }

        public bool IsLockedOut { get; set; }

        /// <summary>
        /// Ticket the form was opened from; with a ReturnType other than "save" the page goes back
        /// to it.
        /// </summary>
        public string TicketRef { get; set; }

        public string ReturnType { get; set; }

        public List<UserFieldModel> Fields { get; set; }

        /// <summary>
        /// True when the edited account comes from Active Directory (its fields are read there).
        /// </summary>
        public bool isActiveDirectoryStorage
        {
            get { return User != null && User.User.AccountStorage == UserAccountStorageEnum.LDAP; }
        }
    }
}
