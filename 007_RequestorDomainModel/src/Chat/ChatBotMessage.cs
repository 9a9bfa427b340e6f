using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Message written by a chat bot; EndChatBotModeOption tells whether it offers leaving bot mode.
	/// </summary>
	public class ChatBotMessage : ChatTextMessage, IChatBotMessage
	{
		public ChatBotMessage(int? id, string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, bool endChatBotModeOption = false)
			: this(id, text, plainText, date, userProviderKey, fullName, sessionId, endChatBotModeOption, ChatMessageType.BotCommon)
		{
		}

		protected ChatBotMessage(int? id, string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, bool endChatBotModeOption, ChatMessageType type)
			: base(id, text, plainText, date, userProviderKey, fullName, sessionId, type)
		{
			EndChatBotModeOption = endChatBotModeOption;
		}

		public bool EndChatBotModeOption { get; private set; }
	}

	/// <summary>
	/// Chat bot message offering options to pick; without options it is a common bot message.
	/// </summary>
	public class ChatBotMessage<T> : ChatBotMessage, IChatBotMessage<T>
	{
		public ChatBotMessage(int? id, string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, bool endChatBotModeOption, IEnumerable<Option<T>> options)
			: base(id, text, plainText, date, userProviderKey, fullName, sessionId, endChatBotModeOption, options != null ? ChatMessageType.BotOptions : ChatMessageType.BotCommon)
		{
			Options = options;
		}

		public IEnumerable<Option<T>> Options { get; private set; }
	}
}
