using System.Collections.Generic;
using Requestor.Application.Core.Users;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// E-mail addresses of a user account: the primary one, the secondary ones and the addresses
    /// still waiting for their verification link to be followed.
    /// </summary>
    public class UserAccountEmailsModel
    {
        public MembershipUserR User { get; set; }
        public string PrimaryEmail { get; set; }
        public bool PrimaryEmailConfirmed { get; set; }
        public List<SecondaryEmailModel> SecondaryEmails { get; set; }

        /// <summary>
        /// Lower-case addresses.
        /// </summary>
        public List<string> AwaitingEmailsToVerify { get; set; }

        public class SecondaryEmailModel
        {
            public string Email { get; set; }
            public bool EmailConfirmed { get; set; }
        }
    }
}
