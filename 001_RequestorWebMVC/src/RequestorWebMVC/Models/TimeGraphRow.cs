using System;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A ticket with the local time that places it in a period of a time report. The member is
    /// named ticket, as in TicketListResult, because the report's column expressions read
    /// it.ticket.
    /// </summary>
    public class TimeGraphRow
    {
        public Ticket ticket { get; set; }
        public DateTime Date { get; set; }
    }
}
