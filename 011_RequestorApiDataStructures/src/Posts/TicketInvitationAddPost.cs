/*
 * Names a ticket and a list of user provider keys to invite.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class TicketInvitationAddPost
    {
        public int TicketId { get; set; }

        public List<string> InviteUsersProviderKeys { get; set; }
    }
}
