/*
 * Request to save a user's own first name, last name and email.
 */
namespace RequestorApiDataStructures.Posts
{
	public class SaveUserProfilePost
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
	}
}
