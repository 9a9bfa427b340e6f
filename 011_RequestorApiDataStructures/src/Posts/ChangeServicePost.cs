/*
 * Pairs a ticket id with the id of a service.
 */
namespace RequestorApiDataStructures.Posts
{
    public class ChangeServicePost
    {
        public int TicketId { get; set; }

        public int ServiceId { get; set; }
    }
}
