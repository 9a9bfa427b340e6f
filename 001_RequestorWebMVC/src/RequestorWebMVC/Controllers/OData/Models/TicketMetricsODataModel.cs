/*
 * Holds one numeric value per ticket and MetricsType. The two Key attributes make that pair the
 * composite key, so a ticket has at most one value of each type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketMetricsODataModel
    {
        [Key]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public TicketODataModel Ticket { get; set; }

        [Key]
        public MetricsType MetricsType { get; set; }
        public double Value { get; set; }
    }
}
