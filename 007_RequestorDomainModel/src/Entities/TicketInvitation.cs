using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class TicketInvitation : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Required: every invitation belongs to one ticket.
        /// </summary>
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        /// <summary>
        /// Uživatel, který událost provedl.
        /// </summary>
        [MaxLength(184)]
        [Column(TypeName = "varchar"), Index]
        public string InitiatorUserProviderKey { get; set; }
        /// <summary>
        /// Full names are stored as copies next to the keys, so they stay as recorded when the
        /// invitation was made.
        /// </summary>
        public string InitiatorFullName { get; set; }

        /// <summary>
        /// Uživatel, kterého uživatel vyvolal k zapojení do dané události.
        /// </summary>
        [MaxLength(184)]
        [Column(TypeName = "varchar"), Index]
        public string InvitedUserProviderKey { get; set; }
        public string InvitedFullName { get; set; }

        /// <summary>
        /// The type tells which kind of event the invitation was made for.
        /// </summary>
        public TicketInvitationTypeEnum Type { get; set; }

        /// <summary>
        /// Čas, kdy byla událost vytvořen.
        /// </summary>
        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Požadavek na jeden atribut jako klíč a ostatní
        /// jako dohledovací položku jsme museli definovat zvlášť
        /// pro každou tabulku tudíž není anotace na tomto místě možná.
        /// </summary>
        public virtual Ticket Ticket { get; set; }

        /// <summary>
        /// Message for invited person.
        /// </summary>
        [MaxLength(120)]
        public string Message { get; set; }
    }
}
