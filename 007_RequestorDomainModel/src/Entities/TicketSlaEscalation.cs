/*
 * Records that an SLA escalation applied to a ticket, keyed by ticket id and escalation id so that
 * each pair occurs once. It also stores the UTC time the row was created.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketSlaEscalation : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("SlaEscalation")]
        public int SlaEscalationId { get; set; }
        public virtual SlaEscalation SlaEscalation { get; set; }

        public DateTime CreatedUtc { get; set; }
    }
}
