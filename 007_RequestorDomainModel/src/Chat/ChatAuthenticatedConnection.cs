/*
 * A chat connection for a signed-in user. It passes its identity, session and optional device and
 * client details unchanged to ChatConnection, and adds only a settable automatic-away flag.
 */
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Chat {
    public class ChatAuthenticatedConnection : ChatConnection {

        public ChatAuthenticatedConnection(string connectionId, string userProviderKey, string sessionId) :
            base(connectionId, userProviderKey, sessionId) {

        }

        public ChatAuthenticatedConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent) :
            base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent) {
        }

        public bool AutoAwayStatus { get; set; }



    }
}
