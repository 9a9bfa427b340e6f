/*
 * Assigns a user as an operator of a chat profile; the composite key pairs the user provider key
 * with the profile id, so each user appears at most once per profile.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileOperator : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }
    }
}
