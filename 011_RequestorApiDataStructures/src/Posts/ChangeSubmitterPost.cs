/*
 * Names a ticket and a submitter by provider key, with an optional customer id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class ChangeSubmitterPost
    {
        public int TicketId { get; set; }
        public string UserProviderKey { get; set; }
        public int? CustomerId { get; set; }
    }
}
