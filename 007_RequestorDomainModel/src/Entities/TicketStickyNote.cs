/*
 * Stores a note attached to a ticket. It is owned by a user provider key that is indexed and
 * stored as varchar of up to 184 characters. The note also holds a colour, text, a private flag,
 * and UTC creation and edit times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketStickyNote : EntityBase
    {
        [Key]
        public int Id { get; set; }
        
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "varchar")]
        [MaxLength(184)]
        [Index]
        public string UserProviderKey { get; set; }

        [MaxLength(32)]
        public string Color { get; set; }
        public string Text { get; set; }
        public bool IsPrivate { get; set; } //Jestliže se nastaví na true pak nemuže být viděn žádným jiným uživatelem

        public DateTime CreatedUtc { get; set; }
        public DateTime? EditedUtc { get; set; }


        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }
    }
}
