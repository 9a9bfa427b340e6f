/*
 * Saved draft HTML for a reply on a ticket; the composite key (UserProviderKey, TicketId,
 * ViaEmail) allows a user at most two drafts per ticket, one with ViaEmail true and one with it
 * false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketUserMessageDraft : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        [Key]
        [Column(Order = 2)]
        public bool ViaEmail { get; set; }

        public DateTime CreatedUTC { get; set; }

        public string BodyHtml { get; set; }

        public virtual Ticket Ticket { get; set; }
    }
}
