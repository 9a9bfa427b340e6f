/*
 * Adds a guest's language, host page URL, host page title and geo data to the connection wrapper,
 * reading each one from the wrapped guest connection.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubGuestConnection: ChatHubConnection<IChatGuestConnection>, IChatGuestConnection
    {
        public ChatHubGuestConnection(IChatGuestConnection connection): base(connection) {}

        #region Implementation of IChatGuestConnection
        public string Language => _connection.Language;

        public string HostUrl => _connection.HostUrl;

        public string HostDocumentTitle => _connection.HostDocumentTitle;

        public ChatGeo Geo => _connection.Geo;
        #endregion
    }
}
