/*
 * Stores one vote per user per ticket. The composite key (UserProviderKey order 0, TicketId order
 * 1) lets each user vote for a ticket at most once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketVote : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        [MaxLength(256)]
        public string FullName { get; set; }


        public DateTime CreatedUTC { get; set; }
    }
}
