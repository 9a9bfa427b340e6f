/*
 * Signed-in chat user contract adding panel visibility, messenger status and the optional time of
 * last activity.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
	public interface IChatAuthenticatedUser : IChatUser, IUserSessionsContainer, IEquatable<IChatUser>
	{
		ChatUserVisibility Visibility { get; }
		ChatMessengerUserStatusEnum Status { get; }
		DateTime? LastActivity { get; }
	}
}
