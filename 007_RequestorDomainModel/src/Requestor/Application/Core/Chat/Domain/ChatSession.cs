/*
 * Base chat session holding the ordered message list, the session's calls, and the user sessions
 * inherited from UserSessionsContainer. Its connection and user-session lookups supply its own
 * SessionId. Messages get ids through AddNumberedMessage and are announced through MessageAdded.
 * Each user session's IsActiveChanged is subscribed once and forwarded as the session's own
 * change, and Dispose detaches those handlers and marks the session disposed.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
    public class ChatSession : UserSessionsContainer<string, ChatUser>, IChatSession
    {
        /// <summary>
        /// Kept in insertion order, and id numbering relies on the last entry.
        /// </summary>
        protected List<ChatBaseMessage> _messages = new List<ChatBaseMessage>();
        protected IList<ChatCall> _calls;

        public ChatSession(string sessionId, IEnumerable<ChatBaseMessage> messages = null)
        {
            SessionId = sessionId;

            // Seed messages are added as given, keeping their ids.
            if (messages != null)
                _messages.AddRange(messages);
        }

        public string SessionId { get; private set; }

        public virtual ChatSessionType Type => ChatSessionType.Basic;

        public override bool IsActive => _userSessions.Any(us => us.Value.IsActive);

        public IEnumerable<ChatBaseMessage> GetMessages(int take = 0, int skip = 0)
        {
            // Zero or less means no limit. For example, skip 2 and take 3 over ten messages yield
            // the third to fifth.
            var items = skip > 0 ? _messages.Skip(skip) : _messages;
            return take > 0 ? items.Take(take) : items;
        }

        /// <summary>
        /// The messages whose id is fromMessageId or higher; all messages when fromMessageId is null.
        /// </summary>
        public IEnumerable<ChatBaseMessage> GetMessages(int? fromMessageId)
        {
            return fromMessageId == null ? _messages : _messages.Where(m => m.Id >= fromMessageId.Value);
        }

        /// <summary>
        /// Uses the last message's id, not the largest. An empty list gives 0 + 1 = 1, and ids 1,
        /// 2, 5 give 6.
        /// </summary>
        public int NextMessageId => _messages.Select(m => m.Id).LastOrDefault() + 1;

        /// <summary>
        /// Adds a message to the list, giving one made without an id the next id.
        /// </summary>
        protected void AddNumberedMessage(ChatBaseMessage message)
        {
            // Id 0 marks an unnumbered message, including one constructed with a null id.
            if (message.Id == 0)
                message.Id = NextMessageId;
            _messages.Add(message);
        }

        public virtual void AddMessage(ChatBaseMessage message)
        {
            // Typing notices are dropped before numbering, so they use no id and raise no event.
            if (message.Type == ChatMessageType.CommonIncomplete)
                return;

            AddNumberedMessage(message);

            OnMessageAdded(new ChatMessageEventArgs(message));
        }

        public void AddCall(ChatCall call)
        {
            (_calls ?? (_calls = new List<ChatCall>(1))).Add(call);

            OnChanged();
        }

        public ChatCall EndLastCall(DateTime compareDate)
        {
            var currentCall = _calls?.LastOrDefault();
            if (currentCall != null)
            {
                // Throws when the last call already has a positive length or when compareDate
                // precedes its start. With no calls, the method returns null.
                if (currentCall.Length > 0)
                    throw new Exception("Last call is already ended.");

                if (compareDate < currentCall.Date)
                    throw new ArgumentException("Compare date is larger than call creation date.");

                // Whole seconds, truncated: a call ended 90.7 seconds after it started gets 90.
                currentCall.Length = (int)(compareDate - currentCall.Date).TotalSeconds;

                OnChanged();

                return currentCall;
            }

            return null;
        }

        public DateTime? CallStartTime
        {
            get
            {
                var currentCall = _calls?.LastOrDefault();

                // Only an unended last call, with Length still -1, yields a start time.
                return currentCall?.Length == -1 ? currentCall.Date : (DateTime?)null;
            }
        }

        public event EventHandler<ChatMessageEventArgs> MessageAdded;

        public override ChatUserSession AddConnection(ChatConnection connection, ChatUser user, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory)
        {
            var userSession = AddConnection(connection, user, this, userSessionFactory);

            // Removing before adding keeps one subscription even when the same user session is
            // returned again.
            userSession.IsActiveChanged -= UserSession_IsActiveChanged;
            userSession.IsActiveChanged += UserSession_IsActiveChanged;

            return userSession;
        }

        public override void AddUserSession(ChatUserSession userSession)
        {
            // A user session that belongs to another session is rejected with ArgumentException.
            if (!ReferenceEquals(userSession.Session, this))
                throw new ArgumentException();

            userSession.IsActiveChanged -= UserSession_IsActiveChanged;
            userSession.IsActiveChanged += UserSession_IsActiveChanged;

            base.AddUserSession(userSession);
        }

        private void UserSession_IsActiveChanged(object sender, EventArgs e)
        {
            // Any user session's activity change is forwarded, after setting
            // _isInactiveDeliberately.
            _isInactiveDeliberately = true;

            OnIsActiveChanged();
        }

        public override ChatConnection GetConnection(string userName, string connectionId)
        {
            // These overrides supply this session's SessionId to the container's session-keyed
            // overloads.
            return GetConnection(userName, SessionId, connectionId);
        }

        public override IEnumerable<ChatConnection> GetConnections(string userName = null)
        {
            return GetConnections(userName, SessionId);
        }

        public override void RemoveConnection(ChatConnection connection, bool deliberately)
        {
            RemoveConnection(connection, connection.UserProviderKey, SessionId, deliberately);
        }

        public void RemoveUserSession(string userProviderKey)
        {
            RemoveUserSession(userProviderKey, SessionId);
        }

        public override ChatUserSession GetUserSession(string userProviderKey)
        {
            return GetUserSession(userProviderKey, SessionId);
        }

        protected virtual void OnMessageAdded(ChatMessageEventArgs e)
        {
            MessageAdded?.Invoke(this, e);
        }

        public void Dispose()
        {
            // Detaches the handlers added in AddConnection and AddUserSession before flagging the
            // session disposed. OnChanged still fires afterwards.
            foreach (var userSession in GetAllUserSessions())
                userSession.IsActiveChanged -= UserSession_IsActiveChanged;

            Disposed = true;

            OnChanged();
        }

        public bool Disposed { get; private set; }

        public override string ToString()
        {
            return SessionId;
        }
    }

    /// <summary>
    /// Carries the message passed to MessageAdded handlers.
    /// </summary>
    public class ChatMessageEventArgs : EventArgs
    {
        public ChatMessageEventArgs(ChatBaseMessage chatMessage)
        {
            ChatMessage = chatMessage;
        }

        public ChatBaseMessage ChatMessage { get; private set; }
    }
}
