/*
 * Links an automation event to one source enum value through a composite key of event id and
 * source, so each event can have any given source at most once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class AutomationEventSource : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(AutomationEvent))]
        public int AutomationEventId { get; set; }

        public virtual AutomationEvent AutomationEvent { get; set; }

        [Key]
        [Column(Order = 1)]
        public AutomationEventSourceEnum Event { get; set; }
    }
}
