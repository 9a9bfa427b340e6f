/*
 * Links a ticket to a reference string of up to 256 characters. The key of ticket and reference
 * stops the same reference from being stored twice for one ticket.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketOtherRequestorTicketRef : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        [Key]
        [Column(Order = 1)]
        [MaxLength(256)]
        public string TicketREF { get; set; }
    }
}
