/*
 * Base for a guest's connection, adding the visitor's language, location and the hosting page's
 * address and title to the common connection data. Only Geo can be changed after creation.
 * ClientTimeDiff is left for subclasses to set, so it stays 0 unless one does.
 */
namespace Requestor.Domain.Model.Chat
{
    public abstract class ChatGuestConnection : ChatConnection, IChatGuestConnection
    {
        protected ChatGuestConnection(string connectionId, string userProviderKey, string sessionId, bool isMicrophoneAvailable, bool isCameraAvailable, bool securedConnection, UserAgent userAgent, string language, ChatGeo geo, string hostUrl, string hostDocumentTitle)
            : base(connectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, securedConnection, userAgent)
        {
            Language = language;
            Geo = geo;
            HostUrl = hostUrl;
            HostDocumentTitle = hostDocumentTitle;
        }

        public string Language { get; private set; }

        /// <summary>
        /// Difference between the client's clock and the server's, as reported by the client.
        /// </summary>
        public long ClientTimeDiff { get; protected set; }

        public ChatGeo Geo { get; set; }

        public string HostUrl { get; private set; }

        public string HostDocumentTitle { get; private set; }
    }
}
