/*
 * Request for a worksheet built from tickets: a source, an optional UTC date range, and lists of
 * user keys, ticket types, service ids and customer ids. The id lists hold nullable entries, so a
 * list may contain null.
 */
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class WorkSheetFromTicketsPost
	{
		public WorkSheetSourceEnum Source { get; set; }
		public DateTime? DateFromUtc { get; set; }
		public DateTime? DateToUtc { get; set; }
		public List<string> UserProviderKeys { get; set; }
		public List<TicketTypeEnum> TicketTypes { get; set; }
		public List<int?> ServiceIds { get; set; }
		public List<int?> CustomerIds { get; set; }
	}
}
