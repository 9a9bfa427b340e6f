/*
 * Holds the contact details a guest fills in for one chat session, under the chat profile that
 * defines the form, plus the guest's answers to that profile's custom fields.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatForm : EntityBase
    {
        /// <summary>
        /// Keyed by the session id itself, so a session has at most one form.
        /// </summary>
        [Key]
        [ForeignKey(nameof(Session))]
        [Column(TypeName = "varchar")]
        [MaxLength(50)]
        public string SessionId { get; set; }
        public virtual ChatGuestSession Session { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        [MaxLength(256)]
        public string Email { get; set; }

        [MaxLength(20)]
        public string Telephone { get; set; }

        public virtual ICollection<ChatFormCustomValue> ChatFormCustomValues { get; set; }
    }
}
