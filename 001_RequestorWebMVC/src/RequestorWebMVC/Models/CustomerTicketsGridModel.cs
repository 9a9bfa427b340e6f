using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Pairs a ticket with a flag for whether it may be opened from the customer's grid.
    /// </summary>
    public class CustomerTicketsGridModel
    {
        internal bool canAccesssTicket;
        public Ticket ticket;
    }
}
