/*
 * Pairs a session id with a factory call that produces the session; covariant in the session type.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Chat
{
    internal interface IChatSessionFactoryParams<out TSession> where TSession : IChatSession
    {
        string SessionId { get; }

        TSession InvokeChatSessionFactory();
    }
}
