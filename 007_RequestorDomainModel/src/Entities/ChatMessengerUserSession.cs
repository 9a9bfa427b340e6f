using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A user's membership in a messenger session, with read-state; the key is (UserProviderKey,
    /// SessionId).
    /// </summary>
    public class ChatMessengerUserSession : EntityBase
    {
        [Required]
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        [Required]
        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [MaxLength(50)]
        [ForeignKey(nameof(Session))]
        public string SessionId { get; set; }
        public virtual ChatMessengerSession Session { get; set; }

        /// <summary>
        /// The time that user sees the newsest messages
        /// </summary>
        public DateTime SpotTimestamp { get; set; }
        /// <summary>
        /// The id of last message that user sees
        /// </summary>
        public int SpotMessageId { get; set; }

        /// <summary>
        /// InSight is kept apart from SpotTimestamp, which records only when messages were last
        /// seen.
        /// </summary>
        public bool InSight { get; set; }

        /// <summary>
        /// Number of messages that not seen by user.
        /// </summary>
        public int UnspottedMessagesCount { get; set; }

        /// <summary>
        /// The first message send by guest after spot time.
        /// It have to be not null when UnspottedMessagesCount is bigger than zero
        /// </summary>
        [ForeignKey(nameof(LastUnspottedMessage))]
        [Column(Order = 2)]
        public int? LastUnspottedMessageId { get; set; }

        /// <summary>
        /// Column orders 2 and 3 mirror the message key order (Id, then SessionId).
        /// </summary>
        [ForeignKey(nameof(LastUnspottedMessage))]
        [Column(Order = 3, TypeName = "varchar")]
        [MaxLength(50)]
        public string LastUnspottedMessageSessionId { get; set; }

        public virtual ChatMessage LastUnspottedMessage { get; set; }
    }
}
