using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Guest session answered by a chat bot until an operator takes it over, which ends the chat bot
	/// mode.
	/// </summary>
	public abstract class ChatBotSession : ChatGuestSession, IChatBotSession
	{
		protected ChatBotSession(string sessionId, Guid chatProfileKey, bool formIsActive = false, IEnumerable<ChatBaseMessage> messages = null) :
			base(sessionId, chatProfileKey, formIsActive, messages)
		{
			ChatBotMode = true;
		}

		public bool ChatBotMode { get; set; }
	}
}
