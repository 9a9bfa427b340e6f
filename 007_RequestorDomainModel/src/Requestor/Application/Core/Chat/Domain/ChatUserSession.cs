/*
 * Links one chat user to one chat session and holds that pair's connections, keyed by connection
 * id. Activity changes are found by comparing IsActive before and after each add or remove under
 * the connection lock, and the event is raised after the lock is released. Changed from both user
 * and session is relayed, and an activity change of the user counts as deliberate. Call state, the
 * draft message, the calling connection and the last spot are kept per pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Chat.Domain
{
    public enum ChatUserSessionCallState { None, Ringing, Calling }

    public class ChatUserSession : IChatUserSession, IChangeable, IDisposable
    {
        #region ctor
        public ChatUserSession(ChatUser user, ChatSession session) {
            // Subscribes to the user's and the session's events. Dispose detaches them; until then
            // the user and session keep referencing this object and forwarding to it.
            User = user;
            ((ChatUser)User).Changed += ChatUserSession_Changed;
            ((ChatUser)User).IsActiveChanged += ChatUserSession_IsActiveChanged;

            Session = session;
            ((ChatSession)Session).Changed += ChatUserSession_Changed;
        }

        private void ChatUserSession_Changed(object sender, EventArgs e) {
            OnChanged();
        }

        private void ChatUserSession_IsActiveChanged(object sender, EventArgs e) {
            // Any activity change of the user marks this session as deliberately inactive before
            // listeners are told.
            _isInactiveDeliberately = true;

            OnIsActiveChanged();
        }
        #endregion

        #region IChangeable
        public event EventHandler Changed;

        public event EventHandler IsActiveChanged;

        public event EventHandler<ChatMessageEventArgs> IncompleteMessageChanged;

        protected virtual void OnChanged() {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose() {
            ((ChatUser)User).Changed -= ChatUserSession_Changed;
            ((ChatUser)User).IsActiveChanged -= ChatUserSession_IsActiveChanged;

            ((ChatSession)Session).Changed -= ChatUserSession_Changed;
        }

        protected virtual void OnIsActiveChanged() {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnIncompleteMessageChanged(ChatMessageEventArgs e) {
            IncompleteMessageChanged?.Invoke(this, e);
        }

        #endregion


        #region public properties
        public virtual ChatUserSessionCallState CallState {
            get { return _callState; }

            set {
                // Changed fires only when the state really changes.
                if (_callState != value) {
                    _callState = value;
                    OnChanged();
                }
            }
        }

        public ChatTextMessage IncompleteMessage {
            get { return _incompleteMessage; }

            set {
                // Null clears the draft. Any non-null message must have type Incomplete, or an
                // Exception is thrown.
                if (value != null && value.Type != ChatMessageType.Incomplete) {
                    throw new Exception("Not an incomplete message.");
                }

                _incompleteMessage = value;
                // The event fires on every set, including null and repeated values.
                OnIncompleteMessageChanged(new ChatMessageEventArgs(value));
            }
        }

        private ChatUserSessionCallState _callState = ChatUserSessionCallState.None;
        private ChatTextMessage _incompleteMessage;

        /// <summary>
        /// Vom Benutzer
        /// </summary>
        public IChatUser User { get; private set; }

        /// <summary>
        /// An den Benutzer
        /// </summary>
        public IChatSession Session { get; private set; }
        #endregion

        #region implemenation of public interface IChatUserSession
        public IEnumerable<ChatConnection> GetConnections() {
            // The stored values are returned directly, without taking the connection lock.
            return _connections.Values;
        }

        public ChatConnection GetConnection(string connectionId) {
            // An unknown connection id yields null instead of an exception.
            if (!_connections.ContainsKey(connectionId)) {
                return null;
            } else {
                return _connections[connectionId];
            }
        }

        public virtual void AddConnection(ChatConnection connection) {
            bool isActiveChanged = false;

            lock (_connections) {
                var wasActive = IsActive;

                // A connection whose id is already present replaces the stored one.
                if (_connections.ContainsKey(connection.ConnectionId)) {
                    _connections[connection.ConnectionId] = connection;
                }
                else {
                    _connections.Add(connection.ConnectionId, connection);
                }

                isActiveChanged = IsActive != wasActive;
            }

            if (isActiveChanged) {
                OnIsActiveChanged();
            }
        }

        public void RemoveConnection(ChatConnection connection, bool deliberately) {
            bool isActiveChanged = false;

            lock (_connections) {
                var wasActive = IsActive;

                _connections.Remove(connection.ConnectionId);

                isActiveChanged = IsActive != wasActive;
            }

            if (isActiveChanged) {
                // The reason is recorded only when this removal changed activity.
                _isInactiveDeliberately = deliberately;

                OnIsActiveChanged();
            }
        }

        public string CallingConnectionId {
            get { return _callingConnectionId; }

            set {
                // A non-null id can only be set while none is stored, so it must be set to null
                // first. Example: "a" then "b" throws, but "a", null, "b" works.
                if (value != null && _callingConnectionId != null) {
                    throw new Exception();
                }

                _callingConnectionId = value;
            }
        }

        /// <summary>
        /// Also active without connections of its own when the user is active and the user's last
        /// connection has an empty SessionId.
        /// </summary>
        public bool IsActive {
            // Liefert true solange mindestens eine Verbinung besteht
            get { return _connections.Any() || User.IsActive && ((ChatConnection)User.LastConnection).SessionId == string.Empty; }
        }

        public bool IsInactiveDeliberately {
            // Reported only while inactive, so becoming active again hides the stored reason.
            get { return !IsActive && _isInactiveDeliberately; }
        }

        public DateTime LastSpot {
            get { return _lastSpot; }

            set {
                // Only moves forward. Earlier or equal times are ignored without raising Changed.
                if (_lastSpot < value) {
                    _lastSpot = value;
                    OnChanged();
                }
            }
        }

        protected SortedList<string, ChatConnection> _connections = new SortedList<string, ChatConnection>();
        protected string _callingConnectionId = null;
        protected bool _isInactiveDeliberately = false;
        /// <summary>
        /// MinValue lets the first time later than MinValue count as an advance.
        /// </summary>
        protected DateTime _lastSpot = DateTime.MinValue;
        #endregion

        #region Object overrides
        /// <summary>
        /// Hash and equality use the user key and the session id, the same pair containers use as
        /// their dictionary key.
        /// </summary>
        public override int GetHashCode() {
            return ComputeHash(User.UserProviderKey, Session.SessionId);
        }

        public override bool Equals(object obj) {
            // Instances of different runtime types never compare equal, even for the same pair.
            if (obj == null || this.GetType() != obj.GetType()) {
                return false;
            }

            return ((ChatUserSession)obj).User.UserProviderKey == this.User.UserProviderKey && ((ChatUserSession)obj).Session.SessionId == this.Session.SessionId;
        }

        public static int ComputeHash(string userName, string sessionId) {
            unchecked {
                // unchecked lets the arithmetic wrap on overflow; the result is (527 + userHash) *
                // 31 + sessionHash.
                return (17 * 31 + userName.GetHashCode()) * 31 + sessionId.GetHashCode();
            }
        }

        public override string ToString() {
            return string.Format("{0}   {1}", User, Session);
        }
        #endregion
    }
}
