using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// One user's presence in one session. It re-raises Changed from both the user and the session,
	/// so it must be disposed to detach those handlers.
	/// </summary>
	public class ChatUserSession : IChatUserSession, IChangeable, IDisposable
	{
		#region Properties
		public event EventHandler Changed;
		public event EventHandler IsActiveChanged;
		public event EventHandler<ChatMessageEventArgs> IncompleteMessageChanged;

		/// <summary>
		/// Gets or sets the state of the user's call.
		/// </summary>
		private ChatUserSessionCallState _callState;

		/// <summary>
		/// Gets or sets the incomplete chat message associated with the user session. See the remarks.
		/// </summary>
		/// <remarks>
		/// The user can construct new message in the chat box but not send it; he can navigate to another page and return to the previous page or to the web-chat application; the unsent message will be
		/// held in his last active user session. If this property is set with other messages, an exception will be thrown.
		/// </remarks>
		private ChatTextMessage _incompleteMessage;

		/// <summary>
		/// Keyed by connection id; adding an existing id replaces the entry.
		/// </summary>
		protected SortedList<string, ChatConnection> _connections = new SortedList<string, ChatConnection>();

		public DateTime SpotTimestamp { get; private set; } = DateTime.MinValue;

		#endregion // Properties

		#region .ctor

		/// <summary>
		/// Initializes a new instance of the Requestor.Domain.Model.Chat.ChatUserSession class.
		/// </summary>
		public ChatUserSession(ChatUser user, ChatSession session)
		{
			User = user;
			((ChatUser)User).Changed += ChatUserSession_Changed;
			((ChatUser)User).IsActiveChanged += ChatUserSession_IsActiveChanged;
			Session = session;
			((ChatSession)Session).Changed += ChatUserSession_Changed;
		}

		private void ChatUserSession_Changed(object sender, EventArgs e)
		{
			OnChanged();
		}

		/// <summary>
		/// A change in the user's activity is recorded for this session as deliberate or not, as
		/// the user's own change was.
		/// </summary>
		private void ChatUserSession_IsActiveChanged(object sender, EventArgs e)
		{
			_isInactiveDeliberately = User.IsInactiveDeliberately;
			OnIsActiveChanged();
		}

		#endregion // .ctor

		#region IChatUserSession Members

		public virtual ChatUserSessionCallState CallState
		{
			get
			{
				return _callState;
			}

			set
			{
				if (_callState != value)
				{
					_callState = value;
					OnChanged();
				}
			}
		}

		public ChatTextMessage IncompleteMessage
		{
			get
			{
				return _incompleteMessage;
			}

			set
			{
				// Null clears the message; any other type than CommonIncomplete is rejected.
				if (value != null && value.Type != Requestor.Domain.Enumerations.ChatMessageType.CommonIncomplete)
				{
					throw new Exception("Not an incomplete message.");
				}
				_incompleteMessage = value;
				OnIncompleteMessageChanged(new ChatMessageEventArgs(value));
			}
		}
		#endregion

		#region IChatUserSession Members

		public IChatUser User { get; private set; }
		public IChatSession Session { get; private set; }
		#endregion

		#region Methods
		public IEnumerable<ChatConnection> GetConnections()
		{
			return _connections.Values;
		}

		public ChatConnection GetConnection(string connectionId)
		{
			if (!_connections.ContainsKey(connectionId))
			{
				return null;
			}
			return _connections[connectionId];
		}

		/// <summary>
		/// Appends a connection to the user's chat session.
		/// </summary>
		/// <param name="connection">The connection being added.</param>
		public virtual void AddConnection(ChatConnection connection)
		{
			var becomesActive = false;
			lock (_connections)
			{
				var wasActive = IsActive;
				if (_connections.ContainsKey(connection.ConnectionId))
				{
					_connections[connection.ConnectionId] = connection;
				}
				else
				{
					_connections.Add(connection.ConnectionId, connection);
				}
				// The flag is true on any change of IsActive, whichever direction, and the event
				// is raised after the lock is released.
				becomesActive = IsActive != wasActive;
			}
			if (becomesActive)
			{
				OnIsActiveChanged();
			}
		}

		/// <summary>
		/// Removes a connection from the user's chat session.
		/// </summary>
		/// <param name="connection">The connection being removed from the chat session.</param>
		/// <param name="deliberately">Indicates whether the user explicitly removed the connection.</param>
		public void RemoveConnection(ChatConnection connection, bool deliberately)
		{
			var becomesActive = false;
			lock (_connections)
			{
				var wasActive = IsActive;
				_connections.Remove(connection.ConnectionId);
				becomesActive = IsActive != wasActive;
			}
			if (becomesActive)
			{
				_isInactiveDeliberately = deliberately;
				OnIsActiveChanged();
			}
		}

		public string CallingConnectionId
		{
			get
			{
				return _callingConnectionId;
			}
			set
			{
				// A calling connection can only be set while none is set; assign null first to
				// replace it.
				if (value != null && _callingConnectionId != null)
				{
					throw new Exception();
				}
				_callingConnectionId = value;
			}
		}

		public virtual bool IsActive
		{
			get
			{
				// Without its own connections, the session still counts as active when the user's
				// latest connection carries an empty session id.
				return _connections.Any() || (User.IsActive && ((ChatConnection)User.LastConnection).SessionId == String.Empty);
			}
		}

		public virtual bool IsInactiveDeliberately
		{
			get
			{
				return !IsActive && _isInactiveDeliberately;
			}
		}

		public void Spot(DateTime spotTimestamp, int spotMessageId)
		{
			// Advances when either value is larger, so a newer message id with an older timestamp
			// still updates both.
			if (SpotTimestamp < spotTimestamp || SpotMessageId < spotMessageId)
			{
				SpotTimestamp = spotTimestamp;
				SpotMessageId = spotMessageId;
				OnChanged();
			}
		}

		protected string _callingConnectionId;

		public int SpotMessageId { get; private set; }

		protected bool _isInactiveDeliberately;

		public override int GetHashCode()
		{
			return ComputeHash(User.UserProviderKey, Session.SessionId);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return ((ChatUserSession)obj).User.UserProviderKey == User.UserProviderKey && ((ChatUserSession)obj).Session.SessionId == Session.SessionId;
		}

		/// <summary>
		/// Combines both keys with 17 and 31 in unchecked arithmetic, so overflow wraps instead of
		/// throwing. Equal keys always give equal hashes; distinct pairs may collide.
		/// </summary>
		public static int ComputeHash(string userName, string sessionId)
		{
			unchecked
			{
				int result = 17;
				result = result * 31 + userName.GetHashCode();
				result = result * 31 + sessionId.GetHashCode();
				return result;
			}
		}
		#endregion // Methods

		public override string ToString()
		{
			return String.Format("{0}   {1}", User, Session);
		}

		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Detaches the handlers wired in the constructor.
		/// </summary>
		public void Dispose()
		{
			((ChatUser)User).Changed -= ChatUserSession_Changed;
			((ChatUser)User).IsActiveChanged -= ChatUserSession_IsActiveChanged;
			((ChatSession)Session).Changed -= ChatUserSession_Changed;
		}

		protected virtual void OnIsActiveChanged()
		{
			IsActiveChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnIncompleteMessageChanged(ChatMessageEventArgs e)
		{
			IncompleteMessageChanged?.Invoke(this, e);
		}
	}
}
