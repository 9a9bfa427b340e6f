/*
 * Stores a RunUtc time per ticket and automation event; the composite key of TicketId then
 * AutomationEventId allows one row per pair, so recording another run for that pair means changing
 * RunUtc, not inserting.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class AutomationEventSchedulerRun : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(Ticket))]
        public int TicketId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(AutomationEvent))]
        public int AutomationEventId { get; set; }

        public DateTime RunUtc { get; set; }

        public virtual Ticket Ticket { get; set; }

        public virtual AutomationEvent AutomationEvent { get; set; }
    }
}
