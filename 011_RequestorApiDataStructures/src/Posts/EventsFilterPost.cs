/*
 * Holds paging plus optional event criteria: event type, user key, ticket id and a UTC range for
 * the added date. Each nullable member can be omitted on its own.
 */
using System;
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class EventsFilterPost
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public EventTypeEnum? EventType { get; set; }

        public string UserProviderKey { get; set; }

        public int? TicketId { get; set; }

        public DateTime? AddedFromUtc { get; set; }

        public DateTime? AddedUntilUtc { get; set; }
    }
}
