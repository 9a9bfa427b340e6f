/*
 * Defines the EF join entity that grants a user operator access to one service for one ticket type
 * and support line.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceOperator : EntityBase
    {
        /// <summary>
        /// First of five key columns ordered 0 to 4, so one user, service, type and line may have
        /// both a read-only and a writable row; only exact repeats are rejected.
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(184), ForeignKey("User")]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [Key, Column(Order = 1), ForeignKey("Service")]
        public int ServiceId { get; set; }

        [Key, Column(Order = 2)]
        public TicketTypeEnum TicketType { get; set; }

        [Key, Column(Order = 3)]
        public int SupportLine { get; set; }

        [Key, Column(Order = 4)]
        public bool ReadOnly { get; set; }

        [Required]
        public virtual Service Service { get; set; }
    }
}
