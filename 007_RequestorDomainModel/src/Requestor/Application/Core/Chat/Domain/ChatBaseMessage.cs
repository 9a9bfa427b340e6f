using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
    /// <summary>
    /// Common message data; the id and type are fixed after creation, and only the date can be
    /// changed.
    /// </summary>
    public abstract class ChatBaseMessage : IChatBaseMessage
    {
        protected ChatBaseMessage(int? id, DateTime date, string userProviderKey, string fullName, string sessionId, ChatMessageType type)
        {
            Id = id.GetValueOrDefault();
            FullName = fullName;
            Date = date;
            UserProviderKey = userProviderKey;
            SessionId = sessionId;
            Type = type;
        }

        /// <summary>
        /// A message made without an id (null) gets the session's next one when the session adds it.
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Writable so ChatGuestSession.ResetWaitingMessage can move a waiting message's date.
        /// </summary>
        public DateTime Date { get; set; }

        public string UserProviderKey { get; private set; }

        public string SessionId { get; private set; }

        public ChatMessageType Type { get; private set; }

        /// <summary>
        /// The sender's full name as it was when the message was sent; null when not known.
        /// </summary>
        public string FullName { get; set; }
    }
}
