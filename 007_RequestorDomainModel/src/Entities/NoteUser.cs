/*
 * Links a user key to a note with its own display position. The user key and note id form the
 * primary key, so a note appears once per user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class NoteUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the note id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(Note))]
        public int NoteId { get; set; }
        public virtual Note Note { get; set; }

        public int Index { get; set; } //display order
    }
}
