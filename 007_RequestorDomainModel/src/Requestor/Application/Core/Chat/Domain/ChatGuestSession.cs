/*
 * Models a chat between one guest and operators. The session tracks which user session is the
 * guest, a per-user map of offers and acceptances, an optional form, and a waiting message. The
 * waiting message is the guest's latest message, shown only while the guest is active and nobody
 * has accepted. AddMessage keeps the waiting message and the first operator message current,
 * SetOffer and SetAttitude drive handover between users, and most changes end in OnChanged.
 */
using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
    public class ChatGuestSession : ChatSession, IChatGuestSession
    {
        /// <summary>
        /// Keyed by user provider key. Each entry holds a pending offer, or that user's acceptance
        /// or refusal.
        /// </summary>
        private IDictionary<string, ChatSessionExpression> _expressions = new Dictionary<string, ChatSessionExpression>();
        private ChatForm _form;
        private ChatTextMessage _firstOperatorMessage;
        private bool _isTerminated;
        private DateTime? _closingDateUtc;
        private IChatTextMessage _waitingMessage;
        private bool _waitingMessageIsRevoked;

        public ChatGuestSession(string sessionId, Guid chatProfileKey, bool formIsActive = false, IEnumerable<ChatBaseMessage> messages = null)
            : base(sessionId, messages)
        {
            GuestChatProfileKey = chatProfileKey;
            FormIsActive = formIsActive;
        }

        public override ChatSessionType Type => ChatSessionType.Guest;

        public ChatUserSession GuestUserSession { get; private set; }

        public string GuestProviderKey => GuestUserSession?.User.UserProviderKey;

        public Guid GuestChatProfileKey { get; private set; }

        public bool SetGuestUserSession(string newGuestUserName)
        {
            // The lookup and the switch both run under the lock on _userSessions.
            lock (_userSessions)
            {
                var currentGuestSession = GuestUserSession;
                var newGuestSession = GetUserSession(newGuestUserName);

                // Returns false when the named user has no session here or is already the guest.
                // Switching from an authenticated guest to an unauthenticated one also terminates
                // the session.
                if (newGuestSession != null && !ReferenceEquals(currentGuestSession, newGuestSession))
                {
                    if (currentGuestSession != null && currentGuestSession.User is ChatAuthenticatedUser && !(newGuestSession.User is ChatAuthenticatedUser))
                        IsTerminated = true;

                    GuestUserSession = newGuestSession;

                    return true;
                }
            }

            return false;
        }

        public override ChatUserSession AddConnection(ChatConnection connection, ChatUser user, Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory)
        {
            var userSession = base.AddConnection(connection, user, userSessionFactory);

            // Only hosted guest connections change the guest. The profile key is copied, and the
            // connecting user's session replaces any earlier guest session.
            if (connection is ChatGuestHostedConnection)
            {
                GuestChatProfileKey = ((ChatGuestHostedConnection)connection).GuestChatProfileKey;
                GuestUserSession = userSession;
            }

            return userSession;
        }

        /// <summary>
        /// With no guest user session, the session counts as inactive whatever operators are
        /// connected.
        /// </summary>
        public override bool IsActive => GuestUserSession?.IsActive ?? false;

        public bool IsTerminated
        {
            get => _isTerminated;

            set
            {
                if (_isTerminated != value)
                {
                    _isTerminated = value;
                    OnChanged();
                }
            }
        }

        public DateTime? ClosingDateUtc
        {
            get
            {
                // This getter has a side effect. While the session is active, not terminated and
                // someone has accepted, there is no closing date. Otherwise the first read stamps
                // the current time and later reads return it. For example, a first read at time T
                // while inactive returns T, and reads stay at T until the session is active with
                // an acceptance again.
                if (IsActive && !IsTerminated && Expressions.Any(e => e.Value.Attitude == true))
                {
                    _closingDateUtc = null;
                }
                else
                {
                    if (_closingDateUtc == null)
                        _closingDateUtc = DateTime.UtcNow;
                }

                return _closingDateUtc;
            }
        }

        public IEnumerable<ChatTextMessage> GetLastGuestMessages()
        {
            var messages = new List<ChatTextMessage>(2);

            // Walks back from the newest message, collecting guest text messages and stopping at
            // the first message that is not one. It returns that trailing run oldest first:
            // operator, guest A, guest B gives A, B.
            for (var i = _messages.Count - 1; i >= 0; i--)
            {
                var message = _messages[i] as ChatTextMessage;
                if (message?.UserProviderKey != GuestProviderKey)
                    break;

                messages.Insert(0, message);
            }

            return messages;
        }

        public ChatTextMessage FirstOperatorMessage => _firstOperatorMessage;

        public override void AddMessage(ChatBaseMessage message)
        {
            if (message.Type == ChatMessageType.CommonIncomplete)
                return;

            // Taken before the add, so the later check can tell whether this message changed
            // whether a waiting message shows.
            var previousWaitingMessage = message.Type.SentByUser() && WaitingMessage != null;

            AddNumberedMessage(message);

            // The first user-sent message from anyone other than the guest becomes the first
            // operator message and is never replaced.
            if (_firstOperatorMessage == null && message.UserProviderKey != GuestProviderKey && message.Type.SentByUser())
                _firstOperatorMessage = (ChatTextMessage)message;

            // Automation messages leave the waiting message alone. Any other message becomes the
            // waiting message when the guest's session sent it, and otherwise clears it.
            if (message.Type != ChatMessageType.Automation)
                WaitingMessage = message.Type.SentByUser() && GetUserSession(message.UserProviderKey) == GuestUserSession ? (ChatTextMessage)message : null;

            OnMessageAdded(new ChatMessageEventArgs(message));

            // Only a user-sent message that makes the waiting message appear or disappear raises
            // OnChanged.
            if (message.Type.SentByUser() && previousWaitingMessage != (WaitingMessage != null))
                OnChanged();
        }

        /// <summary>
        /// Records acceptance or refusal by a user. For a PassOn offer whose offeror
        /// had accepted, the acceptance takes the offeror's time, so the chat's accept time carries
        /// over.
        /// </summary>
        public ChatSessionExpression SetAttitude(ChatUser acceptor, bool attitude, DateTime attitudeTime, bool clearOffer = false)
        {
            ChatSessionExpression currentExpression;

            if (_expressions.TryGetValue(acceptor.UserProviderKey, out currentExpression))
            {
                if (attitude && currentExpression.Offer != null)
                {
                    if (currentExpression.Offer.Type == ChatSessionOfferType.PassOn)
                    {
                        ChatSessionExpression parentExpression;
                        if (_expressions.TryGetValue(currentExpression.Offer.OfferorProviderKey, out parentExpression))
                            if (parentExpression.Attitude == true)
                                attitudeTime = parentExpression.AttitudeTime.Value;
                    }
                }

                currentExpression.SetAttitude(attitude, attitudeTime, clearOffer);

                // When an offered user accepts, other still-undecided offers from the same offeror
                // are dropped. For a PassOn, the offeror's own entry is removed too, handing the
                // chat over. ToArray lets entries be removed while iterating.
                if (attitude && currentExpression.Offer != null && !clearOffer)
                    foreach (var expression in _expressions.ToArray())
                    {
                        if (expression.Value.Attitude == null && expression.Value.Offer != null && expression.Value.Offer.OfferorProviderKey == currentExpression.Offer.OfferorProviderKey)
                            _expressions.Remove(expression.Key);

                        if (expression.Key == currentExpression.Offer.OfferorProviderKey && currentExpression.Offer.Type == ChatSessionOfferType.PassOn)
                            _expressions.Remove(expression.Key);
                    }
            }
            else
            {
                // A user with no entry gets a fresh expression with no offer.
                currentExpression = new ChatSessionExpression(attitude, attitudeTime);
                _expressions.Add(acceptor.UserProviderKey, currentExpression);
            }

            OnChanged();

            return currentExpression;
        }

        public bool SetOffer(ChatUser offeror, string acceptorProviderKey, ChatSessionOfferType offerType, DateTime offerTime)
        {
            var result = true;
            ChatSessionExpression currentExpression;

            if (_expressions.TryGetValue(acceptorProviderKey, out currentExpression))
            {
                // A user who has already accepted cannot be offered the chat again; the method
                // returns false without raising OnChanged. A pending offer or a refusal is
                // replaced.
                if (currentExpression.Attitude != true)
                    _expressions[acceptorProviderKey] = new ChatSessionExpression(offeror, offerType, offerTime);
                else
                    result = false;
            }
            else
                _expressions.Add(acceptorProviderKey, new ChatSessionExpression(offeror, offerType, offerTime));

            if (result)
                OnChanged();

            return result;
        }

        /// <summary>
        /// Exposes the live dictionary, so changes made through it raise no OnChanged.
        /// </summary>
        public IDictionary<string, ChatSessionExpression> Expressions => _expressions;

        public ChatForm Form
        {
            get => _form;

            // Raises OnChanged on every assignment, even of the same form.
            set
            {
                _form = value;
                OnChanged();
            }
        }

        public bool FormIsActive { get; private set; }

        public IChatTextMessage WaitingMessage
        {
            get
            {
                // The stored message shows only when all of these hold: a form is present exactly
                // when FormIsActive is true, the guest session is active, nobody has accepted, and
                // the message has not been revoked.
                if (_waitingMessage != null && (Form != null) == FormIsActive)
                    if (GuestUserSession?.IsActive ?? false)
                        if (!_expressions.Values.Any(a => a.Attitude == true))
                            if (!_waitingMessageIsRevoked)
                                return _waitingMessage;

                return null;
            }

            private set => _waitingMessage = value;
        }

        /// <summary>
        /// True whenever a message is stored, regardless of the visibility conditions.
        /// </summary>
        public bool WaitingMessageIsSet => _waitingMessage != null;

        public void RevokeWaitingMessage()
        {
            _waitingMessageIsRevoked = true;

            OnChanged();
        }

        /// <summary>
        /// Lifts a revocation, and a given date overwrites the stored message's Date. OnChanged is
        /// raised either way.
        /// </summary>
        public void ResetWaitingMessage(DateTime? waitingMessageDate = null)
        {
            _waitingMessageIsRevoked = false;

            if (_waitingMessage != null && waitingMessageDate != null)
                ((ChatTextMessage)_waitingMessage).Date = waitingMessageDate.Value;

            OnChanged();
        }
    }
}
