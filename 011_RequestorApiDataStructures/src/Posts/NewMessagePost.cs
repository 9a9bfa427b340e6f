/*
 * Request to add a message to the ticket named by TicketREF, with HTML, private and mobile device
 * flags and optional attachments.
 */
using RequestorApiDataStructures.DataStructures;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class NewMessagePost
	{
		public string TicketREF { get; set; }
		public string Message { get; set; }
		public bool Html { get; set; }
		public bool IsPrivate { get; set; }
		public bool IsMobileDevice { get; set; }
		public List<NewAttachment> Attachments { get; set; }
	}
}
