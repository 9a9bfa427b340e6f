/*
 * A canned reply for a chat profile: a shortcut of up to 20 characters and the full text it stands
 * for.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileAnswer : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        [MaxLength(20)]
        public string Shortcut { get; set; }
        public string Text { get; set; }
    }
}
