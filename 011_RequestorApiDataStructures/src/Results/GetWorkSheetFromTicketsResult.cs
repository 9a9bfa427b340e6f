/*
 * Builds a worksheet view of tickets as a nested tree. Each Ticket carries its type, service,
 * subject, reference, folder and customer, the TrackTimes booked directly on it, and a list of
 * Tasks. Each Task carries its own TrackTimes. No totals are stored here, so summing the time for
 * a ticket means adding its own entries and those of every task.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetWorkSheetFromTickets endpoint
    /// </summary>
    public partial class GetWorkSheetFromTicketsResult
    {

        public List<Ticket> Tickets { get; set; }

        public partial class Ticket
        {
            public int TicketId { get; set; }
            public Requestor.Domain.Model.Enumerations.TicketTypeEnum TicketType { get; set; }
            public int? ServiceId { get; set; }
            public string ServiceName { get; set; }
            public string Subject { get; set; }
            public string TicketREF { get; set; }
            public string FolderName { get; set; }
            public int? CustomerId { get; set; }
            public string CustomerName { get; set; }
            public List<TrackTime> TrackTimes { get; set; }
            /// <summary>
            /// Task here is the nested worksheet class, not System.Threading.Tasks.Task, which is
            /// not imported, so the name resolves to the nested type.
            /// </summary>
            public List<Task> Tasks { get; set; }

        }



        public partial class Task
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public bool MarkAsComplete { get; set; }
            public string OwnerUserProviderKey { get; set; }
            public string OwnerUserFullName { get; set; }
            public string AssignedToUserProviderKey { get; set; }
            public string AssignedToFullName { get; set; }
            public DateTime? StartDateUtc { get; set; }
            public DateTime? EndDateUtc { get; set; }
            public DateTime CreatedUtc { get; set; }
            public List<TrackTime> TrackTimes { get; set; }
        }

        public partial class TrackTime
        {
            public string UserProviderKey { get; set; }
            public string UserFullName { get; set; }
            /// <summary>
            /// A single DateTime without the Utc suffix that the task dates carry.
            /// </summary>
            public DateTime TrackTimeDate { get; set; }
            public string TrackTimeDescription { get; set; }
            /// <summary>
            /// HH:mm:ss
            /// </summary>
            public TimeSpan Duration { get; set; }
        }


    }

}
