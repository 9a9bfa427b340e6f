/*
 * Records one offline form submitted under a chat profile: name, email, message, and the time it
 * was sent in UTC.
 */
using Microsoft.AspNet.Identity;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatOfflineFormSending : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        /// <summary>
        /// Optional: the id is a string that may be null, so a submission need not belong to a chat
        /// session.
        /// </summary>
        [Column(TypeName = "varchar")]
        [MaxLength(50)]
        public string ChatSessionId { get; set; }
        public virtual ChatSession ChatSession { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        [MaxLength(256)]
        public string Email { get; set; }

        public string Message { get; set; }
        public DateTime SendingDateUtc { get; set; }
    }
}
