/*
 * Pairs a ticket id with one user's provider key.
 */
namespace RequestorApiDataStructures.Posts
{
    public class TicketInvitationRemovePost
    {
        public int TicketId { get; set; }

        public string UserProviderKey { get; set; }
    }
}
