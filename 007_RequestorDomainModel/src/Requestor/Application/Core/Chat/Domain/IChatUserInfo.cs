/*
 * Minimal identity of a chat user: provider key, name, authentication flag.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatUserInfo
    {
        string UserProviderKey { get; }

        string FullName { get; }

        bool Authenticated { get; }
    }
}
