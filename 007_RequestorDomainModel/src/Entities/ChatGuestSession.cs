/*
 * A chat session started by a guest under a chat profile, extending ChatSession with outcome and
 * timing figures, links to the filled form, the connection record, tickets and participating
 * operators, and an optional user.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatGuestSession : ChatSession
    {
        public bool Fulfilled { get; set; }
        /// <summary>
        /// total length of chat in seconds
        /// </summary>
        public int? ChatLength { get; set; }
        /// <summary>
        /// Conversation length in seconds
        /// </summary>
        public int? ChatConversationLength { get; set; }
        /// <summary>
        /// Waiting state lenght of session in seconds
        /// </summary>
        public int? HostWaitingLength { get; set; }
        [MaxLength(256)]
        public string GuestId { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        /// <summary>
        /// ChatForm and ChatConnection each use this session's id as their own key, so a session
        /// has at most one of each, and either can be absent.
        /// </summary>
        public virtual ChatForm ChatForm { get; set; }
        public virtual ChatConnection ChatConnection { get; set; }
        public virtual ICollection<ChatSessionInTicket> ChatSessionInTickets { get; set; }
        public virtual ICollection<ChatSessionOperator> ChatSessionOperators { get; set; }

        /// <summary>
        /// A nullable string, so a guest session need not be tied to a user; the length of 184
        /// matches the user provider keys elsewhere.
        /// </summary>
        [ForeignKey(nameof(User))]
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        public string UserId { get; set; }
        public virtual User User { get; set; }
    }
}
