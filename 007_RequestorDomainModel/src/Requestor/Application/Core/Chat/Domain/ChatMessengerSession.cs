/*
 * Session type for messenger chats. It stores messages like the base session, and after each
 * stored message it sets every user session's InSight to whether that user session is active.
 */
using Requestor.Domain.Enumerations;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
    public class ChatMessengerSession : ChatSession, IChatMessengerSession
    {
        public ChatMessengerSession(string sessionId, IEnumerable<ChatBaseMessage> messages = null)
            : base(sessionId, messages)
        {
        }

        public override ChatSessionType Type => ChatSessionType.Messenger;

        public override void AddMessage(ChatBaseMessage message)
        {
            if (message.Type == ChatMessageType.CommonIncomplete)
                return;

            AddNumberedMessage(message);

            OnMessageAdded(new ChatMessageEventArgs(message));

            // The foreach casts each user session, so all of them must be
            // ChatMessengerUserSession.
            foreach (ChatMessengerUserSession userSession in GetAllUserSessions())
                userSession.InSight = userSession.IsActive;
        }
    }
}
