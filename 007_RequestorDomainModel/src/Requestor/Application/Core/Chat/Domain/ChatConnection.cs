/*
 * Base for a client connection to one chat session, identified by ConnectionId alone. Equality,
 * hashing and ToString all use only that id, so two objects with the same id count as one
 * connection in sets and dictionaries. The longer constructor adds device and security details on
 * top of the three required ids.
 */
using System;

namespace Requestor.Domain.Model.Chat
{
    public abstract class ChatConnection : IChatConnection, IEquatable<ChatConnection>
    {
        public ChatConnection(string connectionId, string userProviderKey, string sessionId)
        {
            // Each of the three ids is required, and a null throws ArgumentNullException.
            ConnectionId = connectionId ?? throw new ArgumentNullException();
            UserProviderKey = userProviderKey ?? throw new ArgumentNullException();
            SessionId = sessionId ?? throw new ArgumentNullException();
        }

        public ChatConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent)
            : this(connectionId, userProviderKey, sessionId)
        {
            IsMicrophoneAvailable = isMicrophoneAvailable;
            IsCameraAvailable = isCameraAvailable;
            SecuredConnection = securedConnection;
            UserAgent = userAgent;
        }

        public string ConnectionId { get; private set; }

        public string UserProviderKey { get; private set; }

        public string SessionId { get; private set; }

        public bool IsCameraAvailable { get; private set; }

        public bool IsMicrophoneAvailable { get; private set; }

        public bool SecuredConnection { get; private set; }

        public UserAgent UserAgent { get; private set; }

        public bool Equals(ChatConnection other)
        {
            return other.ConnectionId.Equals(ConnectionId);
        }

        /// <summary>
        /// Kept consistent with Equals so that hashed collections find a connection by its id.
        /// </summary>
        public override int GetHashCode()
        {
            return ConnectionId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var connection = obj as ChatConnection;
            // Null, or an object that is not a connection, compares unequal.
            return connection != null && connection.ConnectionId.Equals(ConnectionId);
        }

        public override string ToString()
        {
            return ConnectionId;
        }
    }
}
