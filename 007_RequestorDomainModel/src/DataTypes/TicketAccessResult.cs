using System.Collections.Generic;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// The users who have access to a ticket, by the reason of their access. A list the ticket gives
    /// no reason for stays null.
    /// </summary>
    public class TicketAccessResult
    {
        public string submitterKey { get; set; }

        public string solverKey { get; set; }

        public List<string> invitationKeys { get; set; }

        /// <summary>
        /// Managers of the ticket's service for its ticket type.
        /// </summary>
        public List<string> managersUserProviderKeys { get; set; }

        /// <summary>
        /// Colleagues of the submitter (same customer or internal group) who may see others' tickets.
        /// </summary>
        public List<string> others { get; set; }

        /// <summary>
        /// Operators whose queue holds the ticket.
        /// </summary>
        public List<string> operatorsQueueKeys { get; set; }

        /// <summary>
        /// Specialists (second line) whose queue holds the ticket.
        /// </summary>
        public List<string> specialistsQueueKeys { get; set; }
    }
}
