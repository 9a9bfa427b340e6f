/*
 * A messenger session among several users, adding a required owner user and an optional title of
 * up to 256 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatMessengerGroupSession : ChatMessengerSession
    {
        [Required]
        [ForeignKey(nameof(Owner))]
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        public string OwnerId { get; set; }
        public virtual User Owner { get; set; }

        [MaxLength(256)]
        public string Title { get; set; }
    }
}
