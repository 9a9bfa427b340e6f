/*
 * Request carrying the new text of a customer note.
 */
namespace RequestorApiDataStructures.Posts
{
	public class UpdateCustomerNotePost
	{
		public string Text { get; set; }
	}
}
