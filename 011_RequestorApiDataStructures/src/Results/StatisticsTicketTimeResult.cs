/*
 * Lists per-ticket time rows, each with service, ticket type, a UTC timestamp, and the time both
 * as a TimeSpan and as a tick count.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class StatisticsTicketTimeResult
    {
        public List<TicketTimeRow> TicketTimes { get; set; }

        public class TicketTimeRow
        {
            public int TicketId { get; set; }
            public int? ServiceId { get; set; }
            public string ServiceName { get; set; }
            public TicketTypeEnum TicketType { get; set; }
            public DateTime DateTimeUtc { get; set; }
            public TimeSpan TimeSpan { get; set; }
            /// <summary>
            /// TimeSpanTicks is a separate property, and nothing here keeps it equal to
            /// TimeSpan.Ticks, where one tick is 100 nanoseconds.
            /// </summary>
            public long TimeSpanTicks { get; set; }
        }
    }
}
