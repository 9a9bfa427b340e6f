/*
 * Request to open a ticket without a signed-in user: email, optional internal group and service,
 * subject, message with an HTML flag, mobile device flag, ticket type and attachments. The
 * attachment list stays null unless assigned.
 */
using RequestorApiDataStructures.DataStructures;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class NewAnonymousTicketPost
	{
		public string Email { get; set; }
		public int? InternalGroupId { get; set; }
		public string Subject { get; set; }
		public string Message { get; set; }
		public bool IsMessageHtml { get; set; }
		public bool IsMobileDevice { get; set; }
		public TicketTypeEnum TicketType { get; set; }
		public int? ServiceId { get; set; }
		public List<NewAttachment> Attachments { get; set; }
	}
}
