/*
 * Names a ticket by TicketREF with an optional workflow action, user provider key and service id.
 */
using Requestor.Application.Core.Tickets;

namespace RequestorApiDataStructures.Posts
{
	public class WorkflowPushPost
	{
		public string TicketREF { get; set; }
		public TicketActionEnum? Action { get; set; }
		public string UserProviderKey { get; set; }
		public int? ServiceId { get; set; }
	}
}
