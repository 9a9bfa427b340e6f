/*
 * Records when a user read a ticket. The key of ticket and user key allows only one row per pair,
 * so recording a later read means changing ReadTimeUtc rather than adding a new row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketRead : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [ForeignKey("User")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        public virtual Entities.User User { get; set; }

        public DateTime ReadTimeUtc { get; set; }
    }
}
