/*
 * Pairs a tag id with a ticket id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class TicketTagPost
    {
        public int TagId { get; set; }
        public int TicketId { get; set; }
    }
}
