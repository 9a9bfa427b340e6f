/*
 * Bot text messages exposing EndChatBotModeOption; the generic form adds a list of Option<T>
 * choices.
 */
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	public interface IChatBotMessage<T> : IChatBotMessage, IChatTextMessage
	{
		IEnumerable<Option<T>> Options { get; }
	}

	public interface IChatBotMessage : IChatTextMessage
	{
		bool EndChatBotModeOption { get; }
	}
}
