/*
 * Stores a note with an author user key, color, title, text, privacy flag, and creation and edit
 * times. It is linked to users through NoteUser rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Note : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// This is indexed for lookups by author and is not Required, so the column accepts null.
        /// </summary>
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [Index]
        public string UserProviderKey { get; set; } // author
        [MaxLength(32)]
        public string Color { get; set; }
        [MaxLength(258)]
        public string Title { get; set; }
        public string Text { get; set; }
        public bool IsPrivate { get; set; }
        public DateTime CreatedUtc { get; set; }
        /// <summary>
        /// This is nullable, so a note can have no edit time.
        /// </summary>
        public DateTime? EditedUtc { get; set; }

        public virtual ICollection<NoteUser> NoteUsers { get; set; }
    }
}
