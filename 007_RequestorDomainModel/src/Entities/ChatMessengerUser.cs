using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Presence record, at most one per user, because the user's provider key is the primary key.
    /// </summary>
    public class ChatMessengerUser : EntityBase
    {
        [Key]
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        /// <summary>
        /// UTC date of last user activity that belongs to current connection time.
        /// </summary>
        public DateTime? LastActivity { get; set; }

        /// <summary>
        /// Status is kept separately from LastActivity, so one does not have to be worked out from
        /// the other.
        /// </summary>
        public ChatMessengerUserStatusEnum Status { get; set; }
    }
}
