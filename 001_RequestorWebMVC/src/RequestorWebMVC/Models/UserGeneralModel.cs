using Requestor.Application.Core.Users;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Common part of the forms of one user's account (roles, skills, web notifications): the user
    /// being edited, who is editing, and the message of the last save.
    /// </summary>
    public class UserGeneralModel
    {
        /// <summary>
        /// The user being edited; the form posts only its UserProviderKey back.
        /// </summary>
        public MembershipUserR User { get; set; }

        public string UserProviderKey { get; set; }

        /// <summary>
        /// The signed-in administrator or operator.
        /// </summary>
        public MembershipUserR LoggedUser { get; set; }

        /// <summary>
        /// Result of the last save, null when the form is first shown.
        /// </summary>
        public OperationMessage Result { get; set; }
    }
}
