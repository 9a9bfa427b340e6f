/*
 * A chat participant with provider key, display name, latest connection and equality.
 */
using System;

namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatUser : IUserSessionsContainer, IEquatable<IChatUser>
    {
        string UserProviderKey { get; }

        string FullName { get; }

        IChatConnection LastConnection { get; }
    }
}
