/*
 * A guest chat session that arrives through a Facebook page, adding a foreign key to that page's
 * entry under a chat profile.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatFacebookSession : ChatGuestSession
    {
        [ForeignKey(nameof(FacebookPage))]
        [Column(TypeName = "varchar")]
        [MaxLength(128)]
        public string FacebookPageId { get; set; }
        public virtual ChatProfileFacebookPage FacebookPage { get; set; }
    }
}
