/*
 * Adds page details a guest connection reports: host URL, title, geo, language.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatGuestConnection : IChatConnection
    {
        string HostUrl { get; }

        string HostDocumentTitle { get; }

        ChatGeo Geo { get; }

        string Language { get; }
    }
}
