using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Defines a basic interface for a chat message.
	/// </summary>
	public interface IChatBaseMessage
	{
		/// <summary>
		/// Gets the id, which identifies the message in the context of the user.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Gets provider key of the author of the message.
		/// </summary>
		string UserProviderKey { get; }

		/// <summary>
		/// Gets the id of the web session in which the message was sent.
		/// </summary>
		string SessionId { get; }

		/// <summary>
		/// Gets the creation date and time of a message.
		/// </summary>
		DateTime Date { get; }

		/// <summary>
		/// Gets the type of the message.
		/// </summary>
		ChatMessageType Type { get; }
	}
}
