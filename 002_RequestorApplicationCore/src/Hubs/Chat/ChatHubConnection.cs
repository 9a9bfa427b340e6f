/*
 * Exposes a chat connection's camera, microphone, user-agent and secure-connection flags to hub
 * clients by reading each one from the wrapped connection whenever it is accessed.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubConnection<TConnection> : IChatConnection where TConnection: IChatConnection
    {
        /// <summary>
        /// Subclasses read their extra properties from this same wrapped connection.
        /// </summary>
        protected TConnection _connection;

        public ChatHubConnection(TConnection connection)
        {
            _connection = connection;
        }

        #region Implementation of IChatConnection
        public bool IsCameraAvailable => _connection.IsCameraAvailable;

        public bool IsMicrophoneAvailable => _connection.IsMicrophoneAvailable;

        public UserAgent UserAgent => _connection.UserAgent;

        public bool SecuredConnection => _connection.SecuredConnection;
        #endregion
    }
}
