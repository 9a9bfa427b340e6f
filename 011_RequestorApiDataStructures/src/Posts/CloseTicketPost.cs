/*
 * Carries only a ticket id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class CloseTicketPost
    {
        public int TicketId { get; set; }
    }
}
