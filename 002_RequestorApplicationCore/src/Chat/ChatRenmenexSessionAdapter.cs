using Requestor.Application.Core.Hubs.Chat;
using Requestor.Domain.Model.Chat;
using System.Net.WebSockets;

namespace Requestor.Application.Core.Chat
{
    class ChatRenmenexSessionAdapter : IChatSessionAdapter
    {
        /// <summary>
        /// The cast throws InvalidCastException if the session is not an IChatRenmenexSession, so
        /// register this adapter only for such sessions.
        /// </summary>
        public IChatSession ToHubSession(IChatSession session) =>
            new ChatHubRenmenexSession((IChatRenmenexSession)session);
    }
}
