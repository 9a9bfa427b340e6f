using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// One row that a grouped report is built from: the ticket and, when the report groups by a
    /// custom form field, the ticket's value of that field. The dynamic grouping expressions read
    /// the members by these names (it.ticket, it.customFormFieldInTicket).
    /// </summary>
    public class ReportTicketListResult
    {
        public Ticket ticket { get; set; }

        public CustomFormFieldDataTicket customFormFieldInTicket { get; set; }
    }
}
