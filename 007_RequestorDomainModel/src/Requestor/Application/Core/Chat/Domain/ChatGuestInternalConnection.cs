/*
 * Guest connection carrying the InitialSessionIds map, keyed by Guid. Its two constructors differ
 * only in ClientTimeDiff, which the shorter one leaves at 0.
 */
using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
    public class ChatGuestInternalConnection : ChatGuestConnection
    {
        public ChatGuestInternalConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent, string language, ChatGeo geo, string hostUrl, string hostDocumentTitle, IDictionary<Guid, string> initialSessionIds)
            : base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent, language, geo, hostUrl, hostDocumentTitle)
        {
            InitialSessionIds = initialSessionIds;
        }

        /// <summary>
        /// Chains to the first constructor, then sets the client clock difference that the base
        /// leaves to subclasses.
        /// </summary>
        public ChatGuestInternalConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent, string language, ChatGeo geo, string hostUrl, string hostDocumentTitle, IDictionary<Guid, string> initialSessionIds, long clientTimeDiff)
            : this(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent, language, geo, hostUrl, hostDocumentTitle, initialSessionIds)
        {
            ClientTimeDiff = clientTimeDiff;
        }

        /// <summary>
        /// Holds the reference passed in, which may be null; the connection never checks or changes
        /// it.
        /// </summary>
        public IDictionary<Guid, string> InitialSessionIds { get; private set; }
    }
}
