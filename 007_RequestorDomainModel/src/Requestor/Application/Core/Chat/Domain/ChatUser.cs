/*
 * Represents one chat participant and their sessions, using its own provider key as the user half
 * of every session key in the base container. It also keeps an ordered history of its connections,
 * and the tail of that history is LastConnection. Adding a connection updates the history first
 * and then hands off to the base; removing one trims the history before the base removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Chat.Domain
{
    public class ChatUser : UserSessionsContainer<string, ChatSession>, IChatUser
    {
        #region ctor
        public ChatUser(string userProviderKey, string fullName) {
            UserProviderKey = userProviderKey;

            FullName = fullName;
        }
        #endregion

        #region IsXXX, Key, FullName, LastConnection
        /// <summary>
        /// Provider-Key des Benutzers
        /// Vergibt in den meisten Fällen der GuestChatProviderManager und entspricht somit
        /// _chat + ein für den Betreiber eindeutiger Wert.
        /// Kann aber von der Implementierung auch auf andere Werte festgelegt werden.
        /// </summary>
        public string UserProviderKey { get; private set; }

        private string _fullName;
        /// <summary>
        /// Name (Nickname für Gast und voller Benutzername für Operator)
        /// </summary>
        public string FullName
        {
            get { return _fullName; }

            // Changed is raised on every set, even when the name is unchanged.
            set {
                _fullName = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Die letzte Verbindung (abgerufen anhand des Verbindungszeitpunktes)
        /// </summary>
        public IChatConnection LastConnection {
            get {
                // Locked like every history access; null while the history is empty.
                lock (_connectionsHistory) {
                    return _connectionsHistory.Last?.Value;
                }
            }
        }

        /// <summary>
        /// Oldest connection first, most recent last. After the last remaining connection is
        /// removed, its entry is kept so LastConnection still reports it.
        /// </summary>
        private LinkedList<ChatConnection> _connectionsHistory = new LinkedList<ChatConnection>();
        /// <summary>
        /// True before any connection and again after the only remaining one was removed. The next
        /// added connection then wipes the retained history.
        /// </summary>
        private bool _noConnection = true;
        #endregion

        #region public methods
        public bool SetGeo(ChatGeo geo, string connectionId) {
            ChatGuestConnection connection = null;

            lock (_connectionsHistory) {
                // Only guest connections carry geo data. An unknown id or a non-guest connection
                // makes the method return false without raising Changed.
                connection = _connectionsHistory.SingleOrDefault(c => c.ConnectionId == connectionId) as ChatGuestConnection;
            }

            if (connection != null) {
                connection.Geo = geo;
                OnChanged();
                return true;
            } else {
                return false;
            }
        }

        private void AddUniqueConnectionToHistory(ChatConnection connection) {
            lock (_connectionsHistory) {
                // Example: connection A is removed while it is the only one, so A stays and
                // _noConnection is set; adding B then clears A. Otherwise an existing entry is
                // removed first, so re-adding it moves it to the end.
                if (_noConnection && _connectionsHistory.Any()) {
                    _connectionsHistory.Clear();
                }
                else {
                    _connectionsHistory.Remove(connection);
                }

                _connectionsHistory.AddLast(connection);

                _noConnection = false;
            }
        }

        public override ChatUserSession AddConnection(ChatConnection connection, ChatSession session, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory) {
            AddUniqueConnectionToHistory(connection);
            return AddConnection(connection, this, session, userSessionFactory);
        }


        public override void AddUserSession(ChatUserSession userSession) {
            // The session must belong to this very instance, compared by reference; otherwise
            // ArgumentException is thrown.
            if (userSession.User != this) {
                throw new ArgumentException();
            }

            // Connections already in the imported session join the history, so LastConnection
            // reflects them.
            foreach (ChatConnection connection in userSession.GetConnections()) {
                AddUniqueConnectionToHistory(connection);
            }

            base.AddUserSession(userSession);
        }


        #region get, add, remove connection and user session
        public override ChatConnection GetConnection(string sessionId, string connectionId) {
            return GetConnection(UserProviderKey, sessionId, connectionId);
        }

        /// <summary>
        /// Veraltet:
        /// Wegen GetConnection(string sessionId, string connectionId) und ChatUserSession.GetConnection()
        ///
        /// Gibt alle Verbindungen zurück, optional eingeschränkt auf eine Session
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public override IEnumerable<ChatConnection> GetConnections(string sessionId = null) {
            return GetConnections(UserProviderKey, sessionId);
        }

        public override void RemoveConnection(ChatConnection connection, bool deliberately) {
            lock (_connectionsHistory) {
                // With a single entry left, that entry is kept and only the flag is set, so the
                // last connection stays visible after disconnecting.
                if (_connectionsHistory.Count == 1) {
                    _noConnection = true;
                }
                else {
                    _connectionsHistory.Remove(connection);
                }
            }

            // The session half of the key is taken from the connection itself.
            RemoveConnection(connection, UserProviderKey, connection.SessionId, deliberately);
        }

        /// <summary>
        /// Drops the session entry only. No activity event is raised, and the history keeps its
        /// connections.
        /// </summary>
        public void RemoveUserSession(string sessionId) {
            RemoveUserSession(UserProviderKey, sessionId);
        }

        public override ChatUserSession GetUserSession(string sessionId) {
            return GetUserSession(UserProviderKey, sessionId);
        }
        #endregion

        #endregion

        public override string ToString() {
            return UserProviderKey;
        }

        /// <summary>
        /// Users are equal when their provider keys are equal, whatever their names or connections.
        /// </summary>
        public bool Equals(IChatUser other) {
            return UserProviderKey == other.UserProviderKey;
        }
    }
}
