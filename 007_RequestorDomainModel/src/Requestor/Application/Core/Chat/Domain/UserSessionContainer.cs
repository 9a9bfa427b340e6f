/*
 * Defines the activity and change contracts for chat users and sessions, plus an abstract base
 * that stores ChatUserSession objects by the pair of user provider key and session id. Public
 * abstract members take one half of the key, and subclasses forward to the protected helpers with
 * both halves; ChatUser supplies its own provider key this way. The helpers here read and write
 * the dictionary under one lock. IsActive is derived from the connections held by the stored
 * sessions.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IUserSessionsContainer
    {
        /// <summary>
        /// Liefert true, wenn mindestens eine aktive Session besteht
        /// </summary>
        bool IsActive { get; }
        /// <summary>
        /// Implementations report true only while inactive and only when the last transition to
        /// inactive was deliberate.
        /// </summary>
        bool IsInactiveDeliberately { get; }
    }
    public interface IChangeable
    {
        /// <summary>
        /// Changed covers any visible change, while IsActiveChanged covers only switches between
        /// active and inactive.
        /// </summary>
        event EventHandler Changed;
        event EventHandler IsActiveChanged;
    }
    /// <summary>
    /// Holds user sessions keyed by the pair of user key and session id. IsActive is
    /// recomputed under the lock before and after each change, and IsActiveChanged is raised
    /// outside the lock.
    /// </summary>
    public abstract class UserSessionsContainer<TKey, TVal> : IUserSessionsContainer, IChangeable
        where TKey : class
        where TVal : class
    {
        #region UserSession(s)
        /// <summary>
        /// Subclasses supply the missing half of the key.
        /// </summary>
        public abstract ChatUserSession GetUserSession(TKey key);
        protected ChatUserSession GetUserSession(string userProviderKey, string sessionId) {
            // Both parts of the key are required; a null part throws ArgumentNullException.
            if (userProviderKey == null || sessionId == null) {
                throw new ArgumentNullException();
            }

            // Tuples compare by value, so any equal pair of strings finds the entry.
            var key = (userProviderKey, sessionId);

            ChatUserSession userSession;

            lock (userSessionsLock) {
                _userSessions.TryGetValue(key, out userSession);
            }
            // Null when the pair is not stored.
            return userSession;
        }
        #endregion

        #region IUserSessionsContainer members, state changed event
        /// <summary>
        /// Liefert true, wenn mindestens eine aktive Session besteht
        /// </summary>
        public virtual bool IsActive {
            // Passes null as the key, which in ChatUser means all sessions of this user. The
            // container is active when any of them has a connection. The lock is taken again here,
            // which works inside the other locked methods because Monitor locks are reentrant.
            get { return GetConnections(default(TKey)).Any(); }
        }

        public bool IsInactiveDeliberately {
            get { return !IsActive && _isInactiveDeliberately; }
        }

        public event EventHandler Changed;
        public event EventHandler IsActiveChanged;

        protected virtual void OnChanged() {
            Changed?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnIsActiveChanged() {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Connections
        /// <summary>
        /// Gibt alle Sitzungen zurück
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<ChatUserSession> GetAllUserSessions() {
            // The lock covers copying the values. A snapshot list is returned, so the caller can
            // enumerate it safely.
            lock (userSessionsLock) {
                return _userSessions.Values.ToList();
            }
        }
        #endregion

        #region get, add, remove connection and user session
        public abstract ChatConnection GetConnection(TKey key, string connectionId);
        protected ChatConnection GetConnection(string userProviderKey, string sessionId, string connectionId) {
            var userSession = GetUserSession(userProviderKey, sessionId);

            // Null when the pair is unknown or its session has no connection with that id.
            return userSession?.GetConnection(connectionId);
        }

        public abstract IEnumerable<ChatConnection> GetConnections(TKey key);
        protected IEnumerable<ChatConnection> GetConnections(string userProviderKey, string sessionId) {
            List<ChatConnection> connections = new List<ChatConnection>();

            lock (userSessionsLock) {
                foreach (ChatUserSession userSession in _userSessions.Values) {
                    // A null filter part matches every value, so passing null for both returns
                    // every connection.
                    if ((userProviderKey == null || userSession.User.UserProviderKey == userProviderKey) && (sessionId == null || userSession.Session.SessionId == sessionId)) {
                        connections.AddRange(userSession.GetConnections());
                    }
                }
            }
            // A new list filled under the lock, so callers can enumerate it freely.
            return connections;
        }

        public abstract ChatUserSession AddConnection(ChatConnection connection, TVal val, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory);
        protected ChatUserSession AddConnection(ChatConnection connection, ChatUser user, ChatSession session, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory) {
            ChatUserSession userSession;

            bool isActiveChanged = false;

            var key = (user.UserProviderKey, session.SessionId);

            lock (userSessionsLock) {
                var wasActive = IsActive;

                // The factory runs only for the first connection of a pair, under the lock.
                if (!_userSessions.TryGetValue(key, out userSession)) {
                    userSession = userSessionFactory(user, session);

                    _userSessions.Add(key, userSession);
                }

                // The session's own connection lock is taken while this lock is held.
                userSession.AddConnection(connection);

                isActiveChanged = IsActive != wasActive;
            }

            if (isActiveChanged) {
                OnIsActiveChanged();
            }
            return userSession;
        }

        public abstract void RemoveConnection(ChatConnection connection, bool deliberately);

        /// <summary>
        /// Hinzufügen einer Sitzung, falls noch nicht vorhanden
        ///
        /// Ändert sich dadurch IsActive, wird IsActiveChanged ausgelöst
        /// </summary>
        /// <param name="userSession"></param>
        public virtual void AddUserSession(ChatUserSession userSession) {
            bool isActiveChanged = false;

            lock (userSessionsLock) {
                var wasActive = IsActive;

                ChatUserSession existUserSession;

                // An existing entry of the same user and session is kept and the new instance is
                // ignored, so the caller's object may not be the stored one.
                if (!_userSessions.TryGetValue((userSession.User.UserProviderKey, userSession.Session.SessionId), out existUserSession)) {
                    _userSessions.Add((userSession.User.UserProviderKey, userSession.Session.SessionId), userSession);
                }

                isActiveChanged = IsActive != wasActive;
            }

            if (isActiveChanged) {
                OnIsActiveChanged();
            }
        }

        /// <summary>
        /// Removes the entry without raising IsActiveChanged, touching its connections or disposing
        /// it.
        /// </summary>
        protected void RemoveUserSession(string userProviderKey, string sessionId) {
            lock (userSessionsLock) {
                _userSessions.Remove((userProviderKey, sessionId));
            }
        }

        protected void RemoveConnection(ChatConnection connection, string userProviderKey, string sessionId, bool deliberately) {
            bool isActiveChanged = false;

            var key = (userProviderKey, sessionId);

            lock (userSessionsLock) {
                ChatUserSession userSession;

                var wasActive = IsActive;
                // An unknown pair is ignored, and the entry stays stored even after its last
                // connection is gone.
                if (_userSessions.TryGetValue(key, out userSession)) {
                    userSession.RemoveConnection(connection, deliberately);
                }
                isActiveChanged = IsActive != wasActive;
            }

            if (isActiveChanged) {
                // The reason is kept only when the removal changed this container's activity.
                _isInactiveDeliberately = deliberately;

                OnIsActiveChanged();
            }
        }
        #endregion

        /// <summary>
        /// Static, so one lock is shared by every instance of the same closed generic type, for
        /// example all ChatUser objects.
        /// </summary>
        private static readonly object userSessionsLock = new object();
        /// <summary>
        /// Keyed by (user provider key, session id), the same pair ChatUserSession uses for
        /// equality and hashing.
        /// </summary>
        protected IDictionary<(string, string), ChatUserSession> _userSessions = new Dictionary<(string, string), ChatUserSession>();
        /// <summary>
        /// Read only through IsInactiveDeliberately, which hides it while active.
        /// </summary>
        protected bool _isInactiveDeliberately = false;
    }
}
