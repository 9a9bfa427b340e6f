using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Guest session that comes through a Facebook page; the sender's page-scoped id (senderPsid) is
	/// the session id and the guest's user key.
	/// </summary>
	public class ChatFacebookSession : ChatGuestSession, IChatFacebookSession
	{
		public ChatFacebookSession(string sessionId, Guid chatProfileKey, string senderPsid, string pageId, string pageName, ChatTextMessage waitingMessage, IEnumerable<ChatBaseMessage> messages = null) :
			base(sessionId, chatProfileKey, false, messages)
		{
			PageId = pageId;
			PageName = pageName;

			if (waitingMessage != null)
			{
				AddMessage(waitingMessage);
			}
		}

		public override ChatSessionType Type
		{
			get
			{
				return ChatSessionType.Facebook;
			}
		}

		public string PageId { get; private set; }

		public string PageName { get; private set; }
	}
}
