/*
 * Read-only view of one user's state in one chat session, including activity, call state and last
 * spot.
 */
using System;

namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatUserSession
    {
        ChatUserSessionCallState CallState { get; }

        IChatUser User { get; }

        IChatSession Session { get; }

        bool IsActive { get; }

        bool IsInactiveDeliberately { get; }

        string CallingConnectionId { get; }

        DateTime LastSpot { get; }
    }
}
