using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// What the ticket view shows for one user: the ticket, the messages the user may see, merges
    /// and the user's reminder. ticket is null when the user may not see the ticket.
    /// </summary>
    public class TicketViewResult
    {
        public Ticket ticket { get; set; }

        /// <summary>
        /// True when the user may see the ticket but not change it.
        /// </summary>
        public bool readOnlyAccess { get; set; }

        /// <summary>
        /// The user's access to the ticket, as computed by the ticket service.
        /// </summary>
        public TicketAccessResult access { get; set; }

        public List<TicketViewResultMessage> ticketMessages { get; set; }

        /// <summary>
        /// Merges into this ticket (it is the primary one).
        /// </summary>
        public List<TicketMerge> ticketMergesFrom { get; set; }

        /// <summary>
        /// Merges of this ticket into another one.
        /// </summary>
        public List<TicketMerge> ticketMergesTo { get; set; }

        /// <summary>
        /// The logged user's reminder on the ticket, null when there is none.
        /// </summary>
        public TicketReminder LoggedUserReminder { get; set; }

        /// <summary>
        /// The logged user has a reminder that has not gone out yet.
        /// </summary>
        public bool LoggedUserHasReminder
        {
            get { return LoggedUserReminder != null && !LoggedUserReminder.WasSent; }
        }

        /// <summary>
        /// The logged user's reminder has already gone out.
        /// </summary>
        public bool LoggedUserHasAnOutdatedReminder
        {
            get { return LoggedUserReminder != null && LoggedUserReminder.WasSent; }
        }
    }

    /// <summary>
    /// One message of the ticket view.
    /// </summary>
    public class TicketViewResultMessage
    {
        public TicketMessage ticketMessage { get; set; }
    }
}
