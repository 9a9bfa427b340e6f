/*
 * Returns the new ticket's reference string and its numeric id.
 */
namespace RequestorApiDataStructures.Results
{
    public class NewTicketResult
    {
        public string TicketREF { get; set; }

        public int TicketId { get; set; }
    }
}
