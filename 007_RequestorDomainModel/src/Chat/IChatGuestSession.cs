/*
 * Guest session contract: optional closing and call start times, a waiting message, the form, a
 * termination flag, guest identity and expressions keyed by string.
 */
using System;
using System.Collections.Generic;

namespace Requestor.Domain.Model.Chat
{
	public interface IChatGuestSession : IChatSession, IUserSessionsContainer
	{
		DateTime? ClosingDateUtc { get; }

		IChatTextMessage WaitingMessage { get; }

		IDictionary<string, ChatSessionExpression> Expressions { get; }

		ChatForm Form { get; }

		bool IsTerminated { get; }

		DateTime? CallStartTime { get; }

		string GuestProviderKey { get; }

		Guid GuestChatProfileKey { get; }
	}
}
