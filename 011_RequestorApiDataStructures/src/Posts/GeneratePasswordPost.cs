/*
 * Request carrying an email address, email subject and text, and a link string.
 */
namespace RequestorApiDataStructures.Posts
{
	public class GeneratePasswordPost
	{
		public string Email { get; set; }
		public string EmailSubject { get; set; }
		public string EmailText { get; set; }
		public string Link { get; set; }
	}
}
