using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Chat bot session whose type is Renmenex; ConversationId is free for the caller to set.
	/// </summary>
	public class ChatRenmenexSession: ChatBotSession
	{
		public ChatRenmenexSession(string sessionId, Guid chatProfileKey, bool formIsActive = false, IEnumerable<ChatBaseMessage> messages = null) :
			base(sessionId, chatProfileKey, formIsActive, messages)
		{
		}

		public override ChatSessionType Type
		{
			get
			{
				return ChatSessionType.Renmenex;
			}
		}

		public string ConversationId
		{ get; set; }
	}
}
