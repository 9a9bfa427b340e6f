/*
 * Links a call session to a ticket through a composite key of session id and ticket id, and
 * records who made the link and the UTC time it was made.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CallSessionInTicket : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [ForeignKey(nameof(CallSession))]
        [MaxLength(50)]
        public string CallSessionId { get; set; }

        public virtual CallSession CallSession { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(Ticket))]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        /// <summary>
        /// This provider key has no foreign key attribute, so it is not tied to a User row.
        /// </summary>
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        public DateTime CreationDateUtc { get; set; }
    }
}
