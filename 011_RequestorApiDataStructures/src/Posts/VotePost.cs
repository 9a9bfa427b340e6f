/*
 * Request naming the ticket to vote for by its TicketREF.
 */
namespace RequestorApiDataStructures.Posts
{
	public class VotePost
	{
		public string TicketREF { get; set; }
	}
}
