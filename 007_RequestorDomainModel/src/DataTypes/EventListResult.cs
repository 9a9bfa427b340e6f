using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// One row of the event list: the event, the customer of its ticket, and whether the ticket
    /// still exists and the user may open it.
    /// </summary>
    public class EventListResult
    {
        public Event eventDb { get; set; }

        public Customer customer { get; set; }

        public bool ticketExist { get; set; }

        public bool ticketAccess { get; set; }
    }
}
