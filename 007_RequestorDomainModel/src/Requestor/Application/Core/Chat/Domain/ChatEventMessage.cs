/*
 * Non-text message for a session event. The acting user comes from the base, and an optional
 * second user's key and name stay null when not given.
 */
using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
    public class ChatEventMessage : ChatBaseMessage
    {
        public ChatEventMessage(int? id, DateTime date, string userProviderKey, string fullName, string sessionId, ChatMessageType type, string user2ProviderKey = null, string user2FullName = null)
            : base(id, date, userProviderKey, fullName, sessionId, type)
        {
            User2ProviderKey = user2ProviderKey;
            User2FullName = user2FullName;
        }

        public string User2ProviderKey { get; private set; }

        public string User2FullName { get; private set; }
    }
}
