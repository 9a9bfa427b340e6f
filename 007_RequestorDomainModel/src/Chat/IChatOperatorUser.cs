/*
 * Authenticated operator contract reporting whether new guests can reach them and chat profile
 * membership.
 */
using System;

namespace Requestor.Domain.Model.Chat
{
	public interface IChatOperatorUser : IChatAuthenticatedUser, IChatUser, IUserSessionsContainer, IEquatable<IChatUser>
	{
		bool CanReceiveNewGuests { get; }
		bool IsInAnyChatProfile { get; }
	}
}
