/*
 * Wraps a guest chat session for hub clients. Most members read through to the wrapped session.
 * The waiting message is converted once in the constructor into a hub text message, and that
 * object is returned from then on. The non-generic subclass fixes the session type to
 * IChatGuestSession.
 */
using System;
using System.Collections.Generic;
using Requestor.Domain.Model.Chat;
using IChatSession=Requestor.Domain.Model.Chat.IChatSession;

namespace Requestor.Application.Core.Hubs.Chat
{
    public abstract class ChatHubGuestSession<TSession>: ChatHubSession<TSession>, IChatGuestSession where TSession: IChatGuestSession
    {
        #region Constructors
        public ChatHubGuestSession(TSession session): base(session)
        {
            // A non-null waiting message must be a ChatTextMessage or a subclass of it, or the
            // cast throws. A null waiting message leaves WaitingMessage null.
            _waitingMessage = session.WaitingMessage != null ? new ChatHubTextMessage((ChatTextMessage)session.WaitingMessage) : null;
        }
        #endregion

        #region Implementation of IChatGuestSession
        public DateTime? ClosingDateUtc => _session.ClosingDateUtc;

        public bool IsTerminated => _session.IsTerminated;

        public IDictionary<string, ChatSessionExpression> Expressions => _session.Expressions;

        public IChatTextMessage WaitingMessage => _waitingMessage;

        public ChatForm Form => _session.Form;

        public DateTime? CallStartTime => _session.CallStartTime;

        public string GuestProviderKey => _session.GuestProviderKey;

        public Guid GuestChatProfileKey => _session.GuestChatProfileKey;
        #endregion
    }
    public class ChatHubGuestSession: ChatHubGuestSession<IChatGuestSession>
    {
        #region Constructors
        public ChatHubGuestSession(IChatGuestSession session): base(session) {}
        #endregion
    }
}
