/*
 * Urgency level belonging to one priority scheme, ordered by Index and used as the other axis of
 * the priority matrix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class PriorityUrgency : EntityBase
    {
        [Key]
        public int Id { get; set; }

        // Navigational Properties
        [ForeignKey("Priority")]
        public int PriorityId { get; set; }
        /// <summary>
        /// PriorityId is non-nullable, so an urgency cannot exist without its priority.
        /// </summary>
        public virtual Priority Priority { get; set; }

        // Record
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Orders urgencies within one priority; nothing here keeps it unique.
        /// </summary>
        public int Index { get; set; }
        public virtual ICollection<TicketPriority> TicketPriorities { get; set; }
        public virtual ICollection<TicketSchedulerPriority> TicketSchedulerPriorities { get; set; }
        //Reference
        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }
    }
}
