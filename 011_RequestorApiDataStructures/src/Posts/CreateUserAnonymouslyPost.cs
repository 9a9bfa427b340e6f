/*
 * Request to create a user without signing in, giving user name, first, middle and last names,
 * email and a description.
 */
namespace RequestorApiDataStructures.Posts
{
	public class CreateUserAnonymouslyPost
	{
		public string UserName { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MiddleName { get; set; }
		public string Email { get; set; }
		public string Description { get; set; }
	}
}
