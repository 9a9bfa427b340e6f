/*
 * Wraps a domain chat session in the hub session class for its kind. The regular adapter accepts
 * any IChatSession, while the guest, messenger and Facebook adapters first cast to their narrower
 * interface.
 */
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Chat
{
    internal class ChatSessionAdapter : IChatSessionAdapter
    {
        public IChatSession ToHubSession(IChatSession session)
        {
            return new ChatHubSession<IChatSession>(session);
        }
    }

    internal class ChatGuestSessionAdapter : IChatSessionAdapter
    {
        public IChatSession ToHubSession(IChatSession session)
        {
            // A session that does not implement the target interface throws InvalidCastException,
            // so the adapter chosen has to match the session.
            return new ChatHubGuestSession((IChatGuestSession)session);
        }
    }

    internal class ChatMessengerSessionAdapter : IChatSessionAdapter
    {
        public IChatSession ToHubSession(IChatSession session)
        {
            return new ChatHubMessengerSession((IChatMessengerSession)session);
        }
    }

    internal class ChatFacebookSessionAdapter : IChatSessionAdapter
    {
        public IChatSession ToHubSession(IChatSession session)
        {
            return new ChatHubFacebookSession((IChatFacebookSession)session);
        }
    }
}
