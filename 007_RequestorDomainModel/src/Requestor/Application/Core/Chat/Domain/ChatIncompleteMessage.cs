using System;

namespace Requestor.Application.Core.Chat.Domain
{
    /// <summary>
    /// Typing notice: id -1 and type WriteStarted, so every session's AddMessage drops it without
    /// storing it.
    /// </summary>
    public class ChatIncompleteMessage : ChatTextMessage
    {
        public ChatIncompleteMessage(string text, string plainText, DateTime date, string userProviderKey, string sessionId, int incompleteMessageLength)
            : base(-1, text, plainText, date, userProviderKey, sessionId, ChatMessageType.WriteStarted)
        {
            IncompleteMessageLength = incompleteMessageLength;
        }

        public int IncompleteMessageLength { get; private set; }
    }
}
