/*
 * Guest connection that also names a guest chat profile. ChatGuestSession.AddConnection copies
 * that profile key to the session and makes the connecting user the session's guest. The two
 * constructors fill different optional members, so code must not assume both sets are present.
 */
using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
    public class ChatGuestHostedConnection : ChatGuestConnection
    {
        /// <summary>
        /// This constructor fills TriggeredAutomations and ClientNowTimeTicks, leaving
        /// ClientMessagesScaffolds null and ClientTimeDiff 0.
        /// </summary>
        public ChatGuestHostedConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent, string language, ChatGeo geo, string hostUrl, string hostDocumentTitle, Guid guestChatProfileKey, IDictionary<int, long> triggeredAutomations, long creationTimeTicks)
            : base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent, language, geo, hostUrl, hostDocumentTitle)
        {
            GuestChatProfileKey = guestChatProfileKey;
            TriggeredAutomations = triggeredAutomations;
            // The creation time passed in is kept under the name ClientNowTimeTicks.
            ClientNowTimeTicks = creationTimeTicks;
        }

        /// <summary>
        /// This constructor fills ClientMessagesScaffolds and ClientTimeDiff, leaving
        /// TriggeredAutomations null and ClientNowTimeTicks 0.
        /// </summary>
        public ChatGuestHostedConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent, string language, ChatGeo geo, string hostUrl, string hostDocumentTitle, Guid guestChatProfileKey, IEnumerable<ClientMessageScaffold> clientMessagesScaffolds, long clientTimeDiff)
            : base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent, language, geo, hostUrl, hostDocumentTitle)
        {
            GuestChatProfileKey = guestChatProfileKey;
            ClientMessagesScaffolds = clientMessagesScaffolds;
            ClientTimeDiff = clientTimeDiff;
        }

        public Guid GuestChatProfileKey { get; private set; }

        /// <summary>
        /// Messages the widget showed before connecting; may be null.
        /// </summary>
        public IEnumerable<ClientMessageScaffold> ClientMessagesScaffolds { get; private set; }

        public IDictionary<int, long> TriggeredAutomations { get; private set; }

        public long ClientNowTimeTicks { get; private set; }
    }
}
