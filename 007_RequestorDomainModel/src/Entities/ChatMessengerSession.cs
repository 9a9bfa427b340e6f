/*
 * Abstract base for messenger sessions, holding the per-user membership rows of each session.
 */
using System.Collections.Generic;

namespace Requestor.Domain.Model.Entities
{
    public abstract class ChatMessengerSession : ChatSession
    {
        public virtual ICollection<ChatMessengerUserSession> ChatMessengerUserSessions { get; set; }
    }
}
