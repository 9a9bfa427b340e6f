/*
 * Chat user contract for guests, adding an image URL.
 */
using System;

namespace Requestor.Domain.Model.Chat
{
	public interface IChatGuestUser : IChatUser, IUserSessionsContainer, IEquatable<IChatUser>
	{
		string ImageUrl { get; }
	}
}
