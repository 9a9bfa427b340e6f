/*
 * Returns events as a paged collection of rows. Each row records who acted and when, from which
 * IP, OS and browser, and with which event type. It can also name the affected ticket, customer
 * and priority, and a property's old and new values.
 */
using System;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetEvents endpoint
    /// </summary>
    public partial class GetEventsResult
    {

        public PagedData<EventRow> PagedEvents { get; set; }


        public class EventRow
        {
            public int Id { get; set; }
            public string UserProviderKey { get; set; }
            public string FullName { get; set; }
            public DateTime DateAddUtc { get; set; }
            public Requestor.Domain.Enumerations.EventTypeEnum Type { get; set; }
            public string Ip { get; set; }
            public string Os { get; set; }
            public string Browser { get; set; }
            /// <summary>
            /// TicketId, CustomerId and IsAvailable are nullable, so rows for events without a
            /// ticket, customer or availability value leave them null.
            /// </summary>
            public int? TicketId { get; set; }
            public string TicketSubject { get; set; }
            public string TicketREF { get; set; }
            public string CustomerName { get; set; }
            public int? CustomerId { get; set; }
            public string PriorityName { get; set; }
            public string PropertyName { get; set; }
            public string OldValue { get; set; }
            public string NewValue { get; set; }
            public bool? IsAvailable { get; set; }
        }


    }

}
