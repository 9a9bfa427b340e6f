/*
 * Lists the email addresses attached to a ticket user message, grouped by recipient type. The key
 * is message, Type and Index, so two addresses of the same type on one message need different
 * Index values, such as 1 and 2.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketUserMessageEmailAddress : EntityBase
    {
        [Key]
        [Column(Order = 1)]
        [ForeignKey("TicketUserMessage")]
        public int TicketUserMessageId { get; set; }

        public virtual TicketUserMessage TicketUserMessage { get; set; }

        [Key]
        [Column(Order = 2)]
        public EmailAddressRecipientTypeEnum Type { get; set; }

        [Key]
        [Column(Order = 3)]
        public int Index { get; set; }

        [MaxLength(254)]
        public string EmailAddress { get; set; }

        [MaxLength(256)]
        public string FriendlyName { get; set; }
    }
}
