/*
 * Stores a user's messenger preferences, one row per user, since the provider key is both the
 * primary key and the foreign key to the user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatMessengerUserSettings : EntityBase
    {
        [Required]
        [Key]
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        public bool Minimization { get; set; }
        public bool Sounds { get; set; }
    }
}
