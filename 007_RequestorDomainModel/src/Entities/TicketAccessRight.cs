using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Surely created user right to ticket. If block property is set, no one can't change this right.
    /// </summary>
    public class TicketAccessRight : EntityBase
    {
        /// <summary>
        /// A user can have only one access-right row per ticket, because the user key and ticket id
        /// form the key.
        /// </summary>
        [Key, MaxLength(184)]
        [Column(Order = 0, TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        public bool BlockA { get; set; }
        public bool BlockB { get; set; }
    }
}
