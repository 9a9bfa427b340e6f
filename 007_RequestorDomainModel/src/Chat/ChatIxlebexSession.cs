using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Chat bot session whose type is Ixlebex. UserToken identifies the guest to the bot; a new
	/// token starts a new conversation.
	/// </summary>
	public class ChatIxlebexSession : ChatBotSession
	{
		public ChatIxlebexSession(string sessionId, Guid chatProfileKey, bool formIsActive = false, IEnumerable<ChatBaseMessage> messages = null) :
			base(sessionId, chatProfileKey, formIsActive, messages)
		{
			RemakeUserToken();
		}

		public override ChatSessionType Type
		{
			get
			{
				return ChatSessionType.Ixlebex;
			}
		}

		public string UserToken { get; private set; }

		public void RemakeUserToken()
		{
			UserToken = Guid.NewGuid().ToString("N");
		}
	}
}
