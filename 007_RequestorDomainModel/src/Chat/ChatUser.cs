using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents the details of a chat user.
	/// </summary>
	public abstract class ChatUser : UserSessionsContainer<string, ChatSession>, IChatUser
	{
		#region Properties
		/// <summary>
		/// Gets the unique key identifying the user.
		/// </summary>
		public string UserProviderKey { get; private set; }

		/// <summary>
		/// Gets the user's full name.
		/// </summary>
		private string _fullName;

		public string FullName
		{
			get { return _fullName; }
			set
			{
				_fullName = value;
				OnChanged();
			}
		}

		public IChatConnection LastConnection
		{
			get
			{
				lock (_connectionsHistory)
				{
					return _connectionsHistory.Last?.Value;
				}
			}
		}
		#endregion // Properties

		private LinkedList<ChatConnection> _connectionsHistory = new LinkedList<ChatConnection>();
		private bool _noConnection = true;

		#region .ctor

		/// <summary>
		/// Initializes a new instance of the Requestor.Domain.Model.Chat.ChatUser class.
		/// </summary>
		/// <param name="userProviderKey">The unique key identifying the user.</param>
		/// <param name="fullName">The user's full name.</param>
		public ChatUser(string userProviderKey, string fullName)
		{
			UserProviderKey = userProviderKey;
			FullName = fullName;
		}

		#endregion // .ctor
		/// <summary>
		/// Sets the geographical location of the user's anonymous (i.e. guest) connection.
		/// </summary>
		/// <param name="geo">The geographical location.</param>
		/// <param name="connectionId">The id of the user's connection.</param>
		/// <returns>True, if the connection was found.</returns>
		public bool SetGeo(ChatGeo geo, string connectionId)
		{
			ChatGuestConnection guestConnection = null;
			lock (_connectionsHistory)
			{
				guestConnection = _connectionsHistory.SingleOrDefault(c => c.ConnectionId == connectionId) as ChatGuestConnection;
			}
			if (guestConnection != null)
			{
				guestConnection.Geo = geo;
				OnChanged();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Keeps the history free of duplicates with the newest connection last. When the user had
		/// no connection, the stale history is dropped first so LastConnection reflects only the
		/// new activity.
		/// </summary>
		private void AddUniqueConnectionToHistory(ChatConnection connection)
		{
			lock (_connectionsHistory)
			{
				// Set when the last connection was removed; that last entry was kept so
				// LastConnection stayed readable while offline.
				if (_noConnection && _connectionsHistory.Any())
				{
					_connectionsHistory.Clear();
				}
				else
				{
					_connectionsHistory.Remove(connection);
				}
				_connectionsHistory.AddLast(connection);
				_noConnection = false;
			}
		}

		/// <summary>
		/// Records the connection in the history before registering it under this user's session,
		/// so LastConnection already points at it when activity events fire.
		/// </summary>
		public override ChatUserSession AddConnection(ChatConnection connection, ChatSession session, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory)
		{
			AddUniqueConnectionToHistory(connection);
			return AddConnection(connection, this, session, userSessionFactory);
		}

		public override void AddUserSession(ChatUserSession userSession)
		{
			// A user session may only be attached to the user it was built for.
			if (userSession.User != this)
			{
				throw new ArgumentException();
			}
			foreach (var c in userSession.GetConnections())
			{
				AddUniqueConnectionToHistory(c);
			}
			base.AddUserSession(userSession);
		}

		public override ChatConnection GetConnection(string sessionId, string connectionId)
		{
			return GetConnection(UserProviderKey, sessionId, connectionId);
		}

		public override IEnumerable<ChatConnection> GetConnections(string sessionId = null)
		{
			return GetConnections(UserProviderKey, sessionId);
		}

		/// <summary>
		/// Removes a connection from the user's session.
		/// </summary>
		/// <param name="connection">The connection that will be removed from the session.</param>
		/// <param name="deliberately">Indicates whether the connection was explicitly removed by the user.</param>
		public override void RemoveConnection(ChatConnection connection, bool deliberately)
		{
			lock (_connectionsHistory)
			{
				// The final connection is never removed from the history; it is only flagged so
				// the next added connection clears it.
				if (_connectionsHistory.Count == 1)
				{
					_noConnection = true;
				}
				else
				{
					_connectionsHistory.Remove(connection);
				}
			}
			// Runs outside the history lock; the base call takes its own lock and may raise
			// IsActiveChanged.
			RemoveConnection(connection, UserProviderKey, connection.SessionId, deliberately);
		}

		public void RemoveUserSession(string sessionId)
		{
			RemoveUserSession(UserProviderKey, sessionId);
		}

		public override ChatUserSession GetUserSession(string sessionId)
		{
			return GetUserSession(UserProviderKey, sessionId);
		}

		public override string ToString()
		{
			return UserProviderKey;
		}

		/// <summary>
		/// Users compare by provider key alone, so two instances with the same key count as equal.
		/// </summary>
		public bool Equals(IChatUser other)
		{
			return UserProviderKey == other.UserProviderKey;
		}
	}
}
