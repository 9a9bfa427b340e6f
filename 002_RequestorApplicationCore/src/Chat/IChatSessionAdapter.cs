/*
 * Contract for turning a domain chat session into its hub-side session object.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Chat
{
    internal interface IChatSessionAdapter
    {
        IChatSession ToHubSession(IChatSession session);
    }
}
