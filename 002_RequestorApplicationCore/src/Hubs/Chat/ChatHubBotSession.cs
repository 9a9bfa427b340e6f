/*
 * Wraps an IChatBotSession in the guest-session hub wrapper and reads ChatBotMode straight from
 * the wrapped session.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubBotSession<T> : ChatHubGuestSession<IChatBotSession>, IChatBotSession
    {
        public ChatHubBotSession(IChatBotSession session) : base(session) { }

        public bool ChatBotMode { get { return _session.ChatBotMode; } }
    }
}
