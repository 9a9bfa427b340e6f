/*
 * Treats two wrapped membership users as equal when their UserProviderKey values match.
 */
using System;
namespace Requestor.Application.Core.Hubs.Data
{
    public class TicketListUser : IEquatable<TicketListUser>
    {
        public Users.MembershipUserR User;
        public override int GetHashCode() => User.UserProviderKey.GetHashCode();
        public override bool Equals(object obj) => Equals(obj as TicketListUser);
        /// <summary>
        /// Null or other-typed arguments give false; both User fields must be set.
        /// </summary>
        public bool Equals(TicketListUser obj) => obj != null && obj.User.UserProviderKey == User.UserProviderKey;
    }
}
