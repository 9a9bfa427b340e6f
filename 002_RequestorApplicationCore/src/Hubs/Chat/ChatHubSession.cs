/*
 * Acts as the base wrapper for chat sessions. Identity, type and activity flags are read from the
 * wrapped session each time they are accessed.
 */
using System;
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubSession<TSession>: IChatSession where TSession: IChatSession
    {
        protected TSession _session;
        /// <summary>
        /// This class never sets the field. ChatHubGuestSession fills it in its constructor.
        /// </summary>
        protected ChatHubTextMessage _waitingMessage;

        #region Constructors
        public ChatHubSession(TSession session)
        {
            _session = session;
        }
        #endregion

        #region Implementation of IChatSession
        public string SessionId => _session.SessionId;

        public bool Disposed => _session.Disposed;

        public ChatSessionType Type => _session.Type;

        public bool IsActive => _session.IsActive;

        public bool IsInactiveDeliberately => _session.IsInactiveDeliberately;
        #endregion
    }
}
