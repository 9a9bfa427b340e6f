/*
 * Joins a ticket scheduler to a priority, keyed by the pair of their ids in the column order
 * scheduler then priority, so each scheduler holds at most one row per priority. The value,
 * urgency and impact references are optional and may each be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketSchedulerPriority : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("TicketScheduler")]
        public int TicketSchedulerId { get; set; }
        public virtual TicketScheduler TicketScheduler { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Priority")]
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
