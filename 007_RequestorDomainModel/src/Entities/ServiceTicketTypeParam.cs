/*
 * Keeps per-service settings for one ticket type. The key of ServiceId and TicketType gives each
 * service at most one row per ticket type, and each row holds three on/off flags.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceTicketTypeParam : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Service")]
        public int ServiceId { get; set; }

        public virtual Service Service { get; set; }

        [Key]
        [Column(Order = 1)]
        public TicketTypeEnum TicketType { get; set; }

        public bool EnableManagement { get; set; }

        public bool AllowAccessToOtherOperators { get; set; }

        public bool WfDisableTakeFromQueueAction { get; set; }
    }
}
