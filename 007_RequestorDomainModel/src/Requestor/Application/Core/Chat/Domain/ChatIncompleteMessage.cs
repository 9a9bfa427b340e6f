using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
    /// <summary>
    /// Typing notice: id -1 and type CommonIncomplete, so every session's AddMessage drops it without
    /// storing it.
    /// </summary>
    public class ChatIncompleteMessage : ChatTextMessage
    {
        public ChatIncompleteMessage(string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, int incompleteMessageLength)
            : base(-1, text, plainText, date, userProviderKey, fullName, sessionId, ChatMessageType.CommonIncomplete)
        {
            IncompleteMessageLength = incompleteMessageLength;
        }

        public int IncompleteMessageLength { get; private set; }
    }
}
