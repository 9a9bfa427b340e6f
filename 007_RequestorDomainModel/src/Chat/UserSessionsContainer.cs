using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Base class for classes holding user sessions.
	/// </summary>
	/// <typeparam name="TKey">The type of the key.</typeparam>
	/// <typeparam name="TVal">The object the key references.</typeparam>
	public abstract class UserSessionsContainer<TKey, TVal> : IUserSessionsContainer, IChangeable where TKey : class where TVal : class
	{
		#region Properties
		/// <summary>
		/// Invoked when a property changes.
		/// </summary>
		public event EventHandler Changed;
		public event EventHandler IsActiveChanged;
		#endregion

		#region Methods
		public abstract ChatUserSession GetUserSession(TKey key);
		public abstract ChatConnection GetConnection(TKey key, string connectionId);
		public abstract IEnumerable<ChatConnection> GetConnections(TKey key);
		public abstract ChatUserSession AddConnection(ChatConnection connection, TVal val, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory);
		public abstract void RemoveConnection(ChatConnection connection, bool deliberately);
		/// <summary>
		/// Gets the user session mathcing the specified user key and session id.
		/// </summary>
		/// <param name="userProviderKey">The user's provider key.</param>
		/// <param name="sessionId">The id of the session.</param>
		/// <returns>The user session, or null if not found.</returns>
		protected ChatUserSession GetUserSession(string userProviderKey, string sessionId)
		{
			if (userProviderKey == null || sessionId == null)
			{
				throw new ArgumentNullException();
			}

			var key = (userProviderKey, sessionId);
			ChatUserSession chatUserSession;
			lock (userSessionsLock)
			{
				_userSessions.TryGetValue(key, out chatUserSession);
			}
			return chatUserSession;
		}

		#endregion // Methods

		/// <summary>
		/// Gets a value indicating whether the user has active connection
		/// </summary>
		public virtual bool IsActive => GetConnections(default(TKey)).Any();

		protected bool _isInactiveDeliberately;

		public bool IsInactiveDeliberately
		{
			get
			{
				return !IsActive && _isInactiveDeliberately;
			}
		}

		public virtual IEnumerable<ChatUserSession> GetAllUserSessions()
		{
			lock (userSessionsLock)
			{
				// Returns a snapshot copied under the lock.
				return _userSessions.Values.ToList();
			}
		}

		protected ChatConnection GetConnection(string userProviderKey, string sessionId, string connectionId)
		{
			var userSession = GetUserSession(userProviderKey, sessionId);
			return userSession?.GetConnection(connectionId);
		}

		protected IEnumerable<ChatConnection> GetConnections(string userProviderKey, string sessionId)
		{
			var connections = new List<ChatConnection>();
			lock (userSessionsLock)
			{
				foreach (var userSession in _userSessions.Values)
				{
					if (userProviderKey == null || userSession.User.UserProviderKey == userProviderKey)
					{
						if (sessionId == null || userSession.Session.SessionId == sessionId)
						{
							connections.AddRange(userSession.GetConnections());
						}
					}
				}
			}
			return connections;
		}

		/// <summary>
		/// Creates the user session through the factory only on first use of this user and session
		/// pair, then adds the connection. Activity is compared before and after, and the event
		/// fires outside the lock.
		/// </summary>
		protected ChatUserSession AddConnection(ChatConnection connection, ChatUser user, ChatSession session, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory)
		{
			ChatUserSession chatUserSession;
			var key = (user.UserProviderKey, session.SessionId);
			bool becomesActive;
			lock (userSessionsLock)
			{
				var wasActive = IsActive;
				if (!_userSessions.TryGetValue(key, out chatUserSession))
				{
					chatUserSession = userSessionFactory(user, session);
					_userSessions.Add(key, chatUserSession);
				}
				chatUserSession.AddConnection(connection);
				becomesActive = IsActive != wasActive;
			}
			if (becomesActive)
			{
				OnIsActiveChanged();
			}
			return chatUserSession;
		}

		public virtual void AddUserSession(ChatUserSession userSession)
		{
			bool becomesActive;
			lock (userSessionsLock)
			{
				var wasActive = IsActive;
				ChatUserSession existingUserSession;
				// An already stored session of the same user and session is kept and the given one
				// is ignored.
				if (!_userSessions.TryGetValue((userSession.User.UserProviderKey, userSession.Session.SessionId), out existingUserSession))
				{
					_userSessions.Add((userSession.User.UserProviderKey, userSession.Session.SessionId), userSession);
				}
				becomesActive = IsActive != wasActive;
			}
			if (becomesActive)
			{
				OnIsActiveChanged();
			}
		}

		protected void RemoveUserSession(string userProviderKey, string sessionId)
		{
			lock (userSessionsLock)
			{
				// Removes without changing activity state or raising an event.
				_userSessions.Remove((userProviderKey, sessionId));
			}
		}

		protected void RemoveConnection(ChatConnection connection, string userProviderKey, string sessionId, bool deliberately)
		{
			bool becomesActive;
			var key = (userProviderKey, sessionId);
			lock (userSessionsLock)
			{
				ChatUserSession chatUserSession;
				var wasActive = IsActive;
				if (_userSessions.TryGetValue(key, out chatUserSession))
				{
					chatUserSession.RemoveConnection(connection, deliberately);
				}
				becomesActive = IsActive != wasActive;
			}
			if (becomesActive)
			{
				// Recorded only when the container's activity actually changed.
				_isInactiveDeliberately = deliberately;
				OnIsActiveChanged();
			}
		}

		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnIsActiveChanged()
		{
			IsActiveChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Keyed by the pair of user key and session id.
		/// </summary>
		protected IDictionary<(string, string), ChatUserSession> _userSessions = new Dictionary<(string, string), ChatUserSession>();

		/// <summary>
		/// Static, so every container of every type shares one lock.
		/// </summary>
		private static readonly object userSessionsLock = new object();
	}
}
