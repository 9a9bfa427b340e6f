using System;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents a user's chat session.
	/// </summary>
	public interface IChatUserSession
	{
		/// <summary>
		/// Indicates the current state of the call initiated by the user.
		/// </summary>
		ChatUserSessionCallState CallState { get; }

		/// <summary>
		/// Gets the user whom the session belongs to.
		/// </summary>
		IChatUser User { get; }

		/// <summary>
		/// Gets the user's session.
		/// </summary>
		IChatSession Session { get; }

		/// <summary>
		/// Gets a value indicating whether the user's session is active.  Gets a value indicating whether the user's chat session is active.
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// Gets a value indicating whether the user explicitly closed the chat panel.
		/// </summary>
		bool IsInactiveDeliberately { get; }

		/// <summary>
		/// Gets the Id of the connection that initiated the last call. May be null.
		/// </summary>
		string CallingConnectionId { get; }

		/// <summary>
		/// Describes the time of the latest message read by the user's latest active connection.
		/// </summary>
		DateTime SpotTimestamp { get; }

		/// <summary>
		/// Describes the Id of the latest message read by the user's latest active connection.
		/// </summary>
		int SpotMessageId { get; }
	}

	/// <summary>
	/// Indicates the current state of a call. If a user's session is disrupted unexpectedly while in the middle of a call, that session will be unavailable to take calls until it has been restored.
	/// </summary>
	public enum ChatUserSessionCallState
	{
		/// <summary>
		/// Indicates that the user is not involved in a call.
		/// </summary>
		None,
		/// <summary>
		/// Indicates that the user's browser is ringing, because another user has initiated a call.
		/// </summary>
		Ringing,
		/// <summary>
		/// Indicates that the user's browser is ringing, because the caller has initiated a call.
		/// </summary>
		Calling,
	}
}
