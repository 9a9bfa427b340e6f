/*
 * Filters a ticket list by closed and archived flags, view, ticket type, service, customer,
 * creation and last activity UTC ranges, unread state, submitter and solver. Every filter member
 * is nullable or a string, so each one can be left null, while paging is set by the constructor.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace RequestorApiDataStructures.Posts
{
	public class TicketsFilterPost
	{
		public int PageIndex { get; set; }
		public int PageSize { get; set; }
		public bool? Closed { get; set; }
		public int? ViewId { get; set; }
		public bool? Archived { get; set; }
		public TicketTypeEnum? TicketType { get; set; }
		public int? ServiceId { get; set; }
		public int? CustomerId { get; set; }
		public DateTime? CreatedFromUtc { get; set; }
		public DateTime? CreatedUntilUtc { get; set; }
		public bool? OnlyUnread { get; set; }
		public string SubmitterProviderKey { get; set; }
		public string SolverProviderKey { get; set; }
		public DateTime? LastActivityDateFromUtc { get; set; }
		public DateTime? LastActivityDateUntilUtc { get; set; }

		public TicketsFilterPost()
		{
			// A new filter starts at page index 0 with 200 tickets per page; a sender that does
			// not set these gets those values.
			PageIndex = 0;
			PageSize = 200;
		}
	}
}
