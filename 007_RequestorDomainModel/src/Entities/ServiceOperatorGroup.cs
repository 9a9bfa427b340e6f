/*
 * Defines the EF join entity that grants an operator group access to a service per ticket type,
 * support line and read-only flag.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceOperatorGroup : EntityBase
    {
        [Key, Column(Order = 0), ForeignKey("Service")]
        public int ServiceId { get; set; }

        [Key, Column(Order = 1), ForeignKey("OperatorGroup")]
        public int OperatorGroupId { get; set; }

        [Key, Column(Order = 2)]
        public TicketTypeEnum TicketType { get; set; }

        [Key, Column(Order = 3)]
        public int SupportLine { get; set; }

        [Key, Column(Order = 4)]
        public bool ReadOnly { get; set; }

        [Required]
        public virtual Service Service { get; set; }

        [Required]
        public virtual OperatorGroup OperatorGroup { get; set; }
    }
}
