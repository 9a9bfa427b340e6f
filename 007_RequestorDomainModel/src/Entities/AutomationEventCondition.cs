/*
 * Entity Framework maps this as a ticket condition that belongs to one automation event and is
 * stored in its own AutomationEventConditions table.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("AutomationEventConditions")]
    public class AutomationEventCondition : TicketCondition
    {
        [ForeignKey(nameof(AutomationEvent))]
        public int AutomationEventId { get; set; }

        public virtual AutomationEvent AutomationEvent { get; set; }
    }
}
