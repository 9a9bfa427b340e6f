using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    /// <summary>
    /// Hub-side wrapper over a Renmenex chat session; adds the chatbot-mode flag on top of the
    /// guest session behaviour.
    /// </summary>
    public class ChatHubRenmenexSession : 
        ChatHubGuestSession<IChatRenmenexSession>, IChatRenmenexSession
    {
        public ChatHubRenmenexSession(IChatRenmenexSession session) : base(session) { }

        public bool ChatBotMode => _session.ChatBotMode;
    }
}
