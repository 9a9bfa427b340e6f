using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Copies of the rule name, ticket ref and user name keep the entry readable after those rows
    /// are deleted and their keys become null.
    /// </summary>
    public class AutomaticTicketAssignmentLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Indexed for lookups by creation time, which is stored in UTC.
        /// </summary>
        [Index]
        public DateTime CreatedUtc { get; set; }


        /// <summary>
        /// If <see cref="AutomaticTicketAssignment"/> was removed, this property will be null.
        /// </summary>
        [ForeignKey(nameof(AutomaticTicketAssignment))]
        public int? AutomaticTicketAssignmentId { get; set; }
        public virtual AutomaticTicketAssignment AutomaticTicketAssignment { get; set; }

        [MaxLength(256)]
        public string AutomaticTicketAssignmentName { get; set; }


        /// <summary>
        /// If <see cref="Ticket"/> was removed, this property will be null.
        /// </summary>
        [ForeignKey(nameof(Ticket))]
        public int? TicketId { get; set; }

        /// <summary>
        /// Limited to 20 characters; a longer ref fails validation on save.
        /// </summary>
        [MaxLength(20)]
        public string TicketRef { get; set; }
        public virtual Ticket Ticket { get; set; }


        /// <summary>
        /// If <see cref="User"/> was removed, this property will be null.
        /// </summary>
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        [MaxLength(256)]
        public string UserFullName { get; set; }
    }
}
