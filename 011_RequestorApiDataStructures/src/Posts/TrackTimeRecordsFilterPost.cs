/*
 * Holds paging for time records, optionally narrowed by a UTC last-updated range and by a ticket
 * id.
 */
using System;

namespace RequestorApiDataStructures.Posts
{
    public class TrackTimeRecordsFilterPost
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public DateTime? LastUpdatedDateFromUtc { get; set; }

        public DateTime? LastUpdatedDateUntilUtc { get; set; }

        public int? TicketId { get; set; }
    }
}
