/*
 * Links a ticket to a priority scheme, keyed by both ids, and records the chosen value, urgency
 * and impact, each optional.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketPriority : EntityBase
    {
        /// <summary>
        /// The composite key allows one row per ticket and priority, so a ticket can carry several
        /// priorities.
        /// </summary>
        [Key, ForeignKey("Ticket")]
        [Column(Order = 0)]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        [Key, ForeignKey("Priority")]
        [Column(Order = 1)]
        public int PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        [ForeignKey("PriorityValue")]
        public int? PriorityValueId { get; set; }
        public virtual PriorityValue PriorityValue { get; set; }

        [ForeignKey("PriorityUrgency")]
        public int? PriorityUrgencyId { get; set; }
        public virtual PriorityUrgency PriorityUrgency { get; set; }

        [ForeignKey("PriorityImpact")]
        public int? PriorityImpactId { get; set; }
        public virtual PriorityImpact PriorityImpact { get; set; }
    }
}
