/*
 * Request to replace the subject of the ticket with the given id.
 */
namespace RequestorApiDataStructures.Posts.Tickets
{
	public class ChangeSubjectPost
	{
		public int TicketId { get; set; }
		public string NewSubject { get; set; }
	}
}
