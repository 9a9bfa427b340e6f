/*
 * A Facebook page tied to a chat profile, keyed by a string id, with a display name, an active
 * flag, and an access token stored as varchar of up to 255 characters.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileFacebookPage : EntityBase
    {
        [Key]
        [Column(TypeName = "varchar")]
        [MaxLength(128)]
        public string Id { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        [MaxLength(200)]
        public string Name { get; set; }
        public bool Active { get; set; }

        [Column(TypeName = "varchar")]
        [MaxLength(255)]
        public string AccessToken { get; set; }
    }
}
