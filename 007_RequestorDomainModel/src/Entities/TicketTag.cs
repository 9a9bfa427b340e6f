using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Join row between a tag and a ticket; the pair of Tag_Id and Ticket_Id is the key, so a tag
    /// can be tied to the same ticket only once.
    /// </summary>
    public class TicketTag : EntityBase
    {
        /// <summary>
        /// Column Order fixes the composite key order, Tag_Id first then Ticket_Id; EF6 needs it
        /// when a key spans two columns.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Tag")]
        public int Tag_Id { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int Ticket_Id { get; set; }

        /// <summary>
        /// User that ties up the tag to the ticket
        /// Can be null because of TicjetTag with anonymized User.
        /// </summary>
        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar")]
        public string OwnerUserProviderKey { get; set; }

        [Required]
        public DateTime CreationDateUtc { get; set; }


        public virtual Tag Tag { get; set; }
        public virtual Ticket Ticket { get; set; }

    }
}
