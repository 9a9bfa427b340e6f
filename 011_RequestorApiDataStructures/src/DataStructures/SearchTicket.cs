/*
 * One ticket row in search results, keyed by TicketREF, with archive and closed flags, UTC
 * creation time, customer, service, subject and submitter name, and enum values for state, summary
 * state, type and source. CustomerId and ServiceId are nullable, so a row can carry no customer or
 * service.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class SearchTicket
	{
		public string TicketREF { get; set; }
		public bool Archived { get; set; }
		public bool Closed { get; set; }
		public DateTime CreatedUtc { get; set; }
		public int? CustomerId { get; set; }
		public string CustomerName { get; set; }
		public string Subject { get; set; }
		public string SubmitterFullName { get; set; }
		public TicketStateEnum TicketState { get; set; }
		public TicketSummaryStateEnum TicketSummaryState { get; set; }
		public int? ServiceId { get; set; }
		public string ServiceName { get; set; }
		public TicketTypeEnum TicketType { get; set; }
		public TicketSourceEnum TicketSource { get; set; }
	}
}
