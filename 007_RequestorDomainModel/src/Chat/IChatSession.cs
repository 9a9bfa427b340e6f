using System;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents a user's chat session. See the remarks.
	/// </summary>
	/// <remarks>
	/// Combines a chat user with a web session. A chat user can have multiple sessions, groupped under his user account. Similarly, a web session can host multiple users sessions.
	/// </remarks>
	public interface IChatSession : IUserSessionsContainer
	{
		/// <summary>
		/// Gets the unique identifier of the user session.
		/// </summary>
		string SessionId { get; }

		/// <summary>
		/// Gets the type of the session.
		/// </summary>
		ChatSessionType Type { get; }

		/// <summary>
		/// Gets a value indicating whether the user session has been disposed.
		/// </summary>
		bool Disposed { get; }
	}
}
