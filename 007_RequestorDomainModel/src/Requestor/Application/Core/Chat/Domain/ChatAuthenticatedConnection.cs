/*
 * Connection of a signed-in user that adds a per-connection auto-away flag. ChatAuthenticatedUser
 * counts the user as away only when every such connection has the flag set.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public class ChatAuthenticatedConnection : ChatConnection
    {
        public ChatAuthenticatedConnection(string connectionId, string userProviderKey, string sessionId)
            : base(connectionId, userProviderKey, sessionId)
        {
        }

        public ChatAuthenticatedConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent)
            : base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent)
        {
        }

        /// <summary>
        /// Starts false, so a newly added connection ends the user's auto-away.
        /// </summary>
        public bool AutoAwayStatus { get; set; }
    }
}
