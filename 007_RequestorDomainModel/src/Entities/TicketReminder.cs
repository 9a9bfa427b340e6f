/*
 * Stores a reminder that a user set on a ticket. The key of ticket and user key allows one
 * reminder per user per ticket.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketReminder : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        [Key]
        [Column(Order = 1)]
        [MaxLength(184)]
        [ForeignKey("User")]
        public string UserProviderKey { get; set; }

        public bool WasSent { get; set; }

        /// <summary>
        /// ReminderDateUtc is nullable, while DateTimeUtc is a non-nullable value.
        /// </summary>
        public DateTime? ReminderDateUtc { get; set; }

        [Required]
        public DateTime DateTimeUtc { get; set; }

        public virtual User User { get; set; }

        public virtual Ticket Ticket { get; set; }
    }
}
