using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Questions asked of a ticket's workflow state.
    /// </summary>
    public static class TicketExtensions
    {
        /// <summary>
        /// True while the ticket waits in its queue (no solver has taken or been given it yet).
        /// </summary>
        public static bool IsInQueue(this Ticket ticket)
        {
            switch (ticket.TicketState)
            {
                case TicketStateEnum.TicketInQueue:
                case TicketStateEnum.IncidentInQueue:
                case TicketStateEnum.ServiceRequestInQueue:
                    return true;
                default:
                    return false;
            }
        }
    }
}
