/*
 * Text message holding a text and a plain-text form. Text returns the first unless it is null, and
 * then PlainText, so readers get the plain form when only that was supplied.
 */
using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
    public class ChatTextMessage : ChatBaseMessage, IChatTextMessage
    {
        private string _text;

        public ChatTextMessage(int? id, string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, ChatMessageType type)
            : base(id, date, userProviderKey, fullName, sessionId, type)
        {
            _text = text;
            PlainText = plainText;
        }

        public string Text => _text ?? PlainText;

        public string PlainText { get; private set; }
    }
}
