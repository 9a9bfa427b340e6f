using System;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents a chat user.
	/// </summary>
	public interface IChatUser : IUserSessionsContainer, IEquatable<IChatUser>
	{
		/// <summary>
		/// Provides the unique key asociated with the user. Typically, this is the underlying ASP.NET user name.
		/// </summary>
		string UserProviderKey { get; }

		/// <summary>
		/// Gets the user's full name. Typically, this is the underlying ASP.NET user's full name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Gets connection that was most recently active.
		/// </summary>
		IChatConnection LastConnection { get; }
	}
}
