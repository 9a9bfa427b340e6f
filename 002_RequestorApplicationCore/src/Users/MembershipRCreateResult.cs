/*
 * Carries the outcome of creating a membership user, either the created user or an error text;
 * success is judged only by whether User is non-null, never by Error.
 */
using System;

namespace Requestor.Application.Core.Users
{
    public class MembershipRCreateResult
    {
        public bool Succeeded { get { return User != null; } }
        public MembershipUserR User;
        public string Error;

        /// <summary>
        /// Create Failed
        /// </summary>
        public MembershipRCreateResult(String error)
        {
            Error = error;
        }

        /// <summary>
        /// Create Success
        /// </summary>
        public MembershipRCreateResult(MembershipUserR user)
        {
            User = user;
        }


    }
}
