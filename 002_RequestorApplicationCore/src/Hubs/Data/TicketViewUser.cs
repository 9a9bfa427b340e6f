/*
 * Pairs a ticket id with a membership user; equality needs both the id and UserProviderKey to
 * match.
 */
using System;
namespace Requestor.Application.Core.Hubs.Data
{
    public class TicketViewUser : IEquatable<TicketViewUser>
    {
        public int TicketId;
        public Users.MembershipUserR User;
        /// <summary>
        /// Summing the ticket id with the key's hash keeps equal pairs on equal hashes.
        /// </summary>
        public override int GetHashCode() => TicketId + User.UserProviderKey.GetHashCode();
        public override bool Equals(object obj) => Equals(obj as TicketViewUser);
        public bool Equals(TicketViewUser obj) => obj != null &&
                                                  obj.TicketId == TicketId &&
                                                  obj.User.UserProviderKey == User.UserProviderKey;
    }
}
