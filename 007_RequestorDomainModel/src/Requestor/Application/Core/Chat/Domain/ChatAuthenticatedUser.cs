/*
 * Tracks a signed-in user's chosen status, an automatic away state and the last activity time.
 * Status reports Away while auto-away holds, and otherwise the chosen status. SetStatus clears the
 * per-connection flags, and AutoAwayStatus sets or clears one. Adding or removing a connection
 * re-runs EvaluateAwayStatus, which recomputes auto-away from all authenticated connections and
 * raises OnChanged when the result changes.
 */
using Requestor.Domain.Model;
using System;
using System.Linq;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Chat
{
    public class ChatAuthenticatedUser : ChatUser, IChatAuthenticatedUser
    {
        private ChatUserVisibility _visibility;
        private ChatMessengerUserStatusEnum _status;
        private bool _isAutoAway;

        public ChatAuthenticatedUser(string userProviderKey, string fullName)
            : base(userProviderKey, fullName)
        {
        }

        /// <summary>
        /// Loads stored state without raising any change event.
        /// </summary>
        public void Init(ChatMessengerUserStatusEnum status, DateTime? lastActivity)
        {
            _status = status;
            LastActivity = lastActivity;
        }

        public ChatUserVisibility Visibility
        {
            get => _visibility;

            set
            {
                // Only a real change reaches OnIsActiveChanged, which stamps activity and clears
                // auto-away.
                if (_visibility != value)
                {
                    _visibility = value;
                    OnIsActiveChanged();
                }
            }
        }

        public ChatMessengerUserStatusEnum Status => _isAutoAway ? ChatMessengerUserStatusEnum.Away : _status;

        public void SetStatus(string connectionId, ChatMessengerUserStatusEnum status)
        {
            // A status equal to the stored one is ignored, and so is a connection id this user
            // does not hold. Otherwise auto-away is cleared on both the connection and the user,
            // and activity is stamped with the current time.
            if (status != _status)
            {
                var connection = (ChatAuthenticatedConnection)GetConnection(string.Empty, connectionId);
                if (connection != null)
                {
                    connection.AutoAwayStatus = _isAutoAway = false;
                    _status = status;
                    LastActivity = DateTime.UtcNow;

                    OnChanged();
                }
            }
        }

        public DateTime? LastActivity { get; private set; }

        public void AutoAwayStatus(string connectionId, int? awayTimeout)
        {
            var connection = (ChatAuthenticatedConnection)GetConnection(string.Empty, connectionId);
            if (connection != null)
            {
                // A null timeout clears this connection's flag, and any value sets it.
                connection.AutoAwayStatus = awayTimeout != null;

                EvaluateAwayStatus(awayTimeout);
            }
        }

        public override ChatUserSession AddConnection(ChatConnection connection, ChatSession session, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory)
        {
            var result = base.AddConnection(connection, session, userSessionFactory);

            // New connections start with the flag false, so adding one ends auto-away. Removing
            // the last unflagged connection can start it.
            EvaluateAwayStatus(null);

            return result;
        }

        public override void RemoveConnection(ChatConnection connection, bool deliberately)
        {
            base.RemoveConnection(connection, deliberately);

            EvaluateAwayStatus(null);
        }

        /// <summary>
        /// Auto-away applies only while the chosen status is Available. It needs at least one
        /// authenticated connection, because All is true on an empty set.
        /// </summary>
        private void EvaluateAwayStatus(int? awayTimeout)
        {
            if (_status != ChatMessengerUserStatusEnum.Available)
                return;

            var authConnections = GetConnections(null).OfType<ChatAuthenticatedConnection>();
            var isAutoAway = authConnections.All(c => c.AutoAwayStatus) && authConnections.Any();

            if (_isAutoAway != isAutoAway)
            {
                _isAutoAway = isAutoAway;
                // Entering auto-away with a timeout backdates activity to when the user went idle:
                // a 300000 ms timeout gives now minus five minutes. Any other change stamps the
                // current time.
                LastActivity = _isAutoAway && awayTimeout != null ? DateTime.UtcNow.Subtract(new TimeSpan(awayTimeout.Value * TimeSpan.TicksPerMillisecond)) : DateTime.UtcNow;

                OnChanged();
            }
        }

        protected override void OnIsActiveChanged()
        {
            // Status is read before _isAutoAway is cleared, so a user who was auto-away keeps the
            // earlier LastActivity.
            if (Status != ChatMessengerUserStatusEnum.Away)
                LastActivity = DateTime.UtcNow;

            _isAutoAway = false;

            base.OnIsActiveChanged();
        }
    }
}
