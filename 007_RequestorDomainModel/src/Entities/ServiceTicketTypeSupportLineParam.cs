using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Per-service settings for one ticket type at one support line; the key allows one row for
    /// each combination of service, type and line.
    /// </summary>
    public class ServiceTicketTypeSupportLineParam : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Service")]
        public int ServiceId { get; set; }

        public virtual Service Service { get; set; }

        [Key]
        [Column(Order = 1)]
        public TicketTypeEnum TicketType { get; set; }

        [Key]
        [Column(Order = 2)]
        public int SupportLine { get; set; }

        public bool LimitedAccess { get; set; }

        public TicketReadOnlyAccessModeEnum ReadOnlyAccessMode { get; set; }
    }
}
