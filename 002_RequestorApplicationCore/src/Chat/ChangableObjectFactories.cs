/*
 * Builds chat users, user sessions and the various session kinds, and wires each new object's
 * change, activity and message events to shared handlers that re-raise them as this class's static
 * events with a null sender. Every factory announces its product through ObjectChanged with
 * NewInstance set, so listeners learn of objects as they are created. When an authenticated user's
 * activity flips, the handler first writes Enter, Leave or ConnectionLost event messages into the
 * guest sessions where that user's expression has a true Attitude, and stores each one through the
 * chat service. Only then does it raise ObjectIsActiveChanged. Listeners attached to the static
 * events stay referenced until they unsubscribe.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using ChatFacebookSession = Requestor.Domain.Model.Chat.ChatFacebookSession;
using ChatGuestSession = Requestor.Domain.Model.Chat.ChatGuestSession;
using ChatMessengerUserSession = Requestor.Domain.Model.Chat.ChatMessengerUserSession;
using ChatMessengerSession = Requestor.Domain.Model.Chat.ChatMessengerSession;
using ChatSession = Requestor.Domain.Model.Chat.ChatSession;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Requestor.Application.Core.Chat
{
    internal static class ChangableObjectFactories
    {
        #region Fields

        /// <summary>
        /// Resolved once, when the class is first used, and shared by all calls; only the activity
        /// handler uses it, to store the event messages it creates.
        /// </summary>
        private static readonly IChatService _chatService = IoC.IoCWorker.Resolve<IChatService>();

        #endregion

        #region Events

        /// <summary>
        /// Raised with a null sender after any Enter, Leave or ConnectionLost messages for the
        /// change have already been added and stored.
        /// </summary>
        public static event EventHandler<ChangeableObjectEventArgs> ObjectIsActiveChanged;
        /// <summary>
        /// Raised with a null sender in two cases: when a factory creates an object (NewInstance
        /// true) and when a subscribed object reports a change (NewInstance false).
        /// </summary>
        public static event EventHandler<ChangeableObjectEventArgs> ObjectChanged;
        /// <summary>
        /// Carries both new session messages and incomplete-message changes of user sessions; the
        /// handlers return a Task that OnMessageAdded does not await.
        /// </summary>
        public static event ChatMessageTask MessageAdded;

        #endregion

        #region Private Methods

        /// <summary>
        /// Used by every session factory to hook the three session events and announce the session.
        /// Factories call it last, so any event raised while the session is being filled is not
        /// forwarded through these handlers.
        /// </summary>
        private static void SubscribeNewSession(ChatSession session)
        {
            session.Changed += ChangeableObjectChanged;
            session.IsActiveChanged += ChangeableObjectIsActiveChanged;
            session.MessageAdded += DomainMessageAdded;
            OnObjectChanged(new ChangeableObjectEventArgs(session, true));
        }

        private static void ChangeableObjectIsActiveChanged(object sender, EventArgs e)
        {
            // Senders that are not IChangeable are ignored, and no event is raised for them.
            if (sender is IChangeable changeable)
            {
                // Runs before the event is raised, so listeners see sessions that already carry
                // the new event messages.
                AddIsActiveChangedSessionsEvents(changeable);
                OnObjectIsActiveChanged(new ChangeableObjectEventArgs(changeable));
            }
        }

        private static void AddIsActiveChangedSessionsEvents(IChangeable changeable)
        {
            // Only a ChatAuthenticatedUser produces session messages; any other changeable returns
            // here.
            if (!(changeable is ChatAuthenticatedUser user))
            {
                return;
            }

            // One timestamp is shared by every message made for this change.
            var now = DateTime.UtcNow;
            // Keeps only those of the user's sessions that are guest sessions and hold an
            // expression under the user's key with Attitude exactly true; a null or false Attitude
            // is skipped. Example: a user in session A (Attitude true) and session B (no entry for
            // the key) gets a message in A only.
            var sessionsQuery = user.GetAllUserSessions()
                .Select(us => us.Session as IChatGuestSession)
                .Where(s => s != null && s.Expressions.ContainsKey(user.UserProviderKey) && s.Expressions[user.UserProviderKey].Attitude == true);

            // The foreach casts each IChatGuestSession to ChatGuestSession, so a session of
            // another class would throw InvalidCastException.
            foreach (ChatGuestSession session in sessionsQuery)
            {
                // Active gives Enter; inactive gives Leave when deliberate,
                // otherwise ConnectionLost.
                var message = user.IsActive
                    ? new ChatEventMessage(
                        id: null,
                        date: now,
                        userProviderKey: user.UserProviderKey,
                        fullName: user.FullName,
                        sessionId: session.SessionId,
                        type: ChatMessageType.Enter,
                        user2ProviderKey: null,
                        user2FullName: null)
                    : new ChatEventMessage(null, now, user.UserProviderKey, user.FullName, session.SessionId, user.IsInactiveDeliberately ? ChatMessageType.Leave : ChatMessageType.ConnectionLost, null, null);
                // Dropping the expression on inactivity means a later inactive change no longer
                // matches this session, so it gets no second Leave or ConnectionLost; an Enter
                // leaves the expression in place.
                if (!user.IsActive)
                {
                    session.Expressions.Remove(user.UserProviderKey);
                }
                // The message is added to the in-memory session first and is then written to the
                // database through the shared chat service.
                session.AddMessage(message);
                ChatUtils.AddMessageToDatabase(message, _chatService, true);
            }
        }

        private static void ChangeableObjectChanged(object sender, EventArgs e)
        {
            if (sender is IChangeable changeable)
            {
                OnObjectChanged(new ChangeableObjectEventArgs(changeable));
            }
        }

        /// <summary>
        /// Shared by the session MessageAdded event and the user-session IncompleteMessageChanged
        /// event; the original sender is replaced by null when re-raised.
        /// </summary>
        private static void DomainMessageAdded(object sender, ChatMessageEventArgs e)
        {
            OnMessageAdded(e);
        }

        private static void OnObjectIsActiveChanged(ChangeableObjectEventArgs e)
        {
            ObjectIsActiveChanged?.Invoke(null, e);
        }

        private static void OnObjectChanged(ChangeableObjectEventArgs e)
        {
            ObjectChanged?.Invoke(null, e);
        }

        private static void OnMessageAdded(ChatMessageEventArgs e)
        {
            MessageAdded?.Invoke(null, e);
        }

        #endregion

        #region Delegates・Events

        /// <summary>
        /// Returns a Task; when several handlers are attached, Invoke yields only the last
        /// handler's Task.
        /// </summary>
        public delegate Task ChatMessageTask(object sender, ChatMessageEventArgs e);

        #endregion

        #region Embedded Types

        /// <summary>
        /// Names the object that changed; NewInstance is true only when a factory in this class has
        /// just built it.
        /// </summary>
        public class ChangeableObjectEventArgs
        {
            public ChangeableObjectEventArgs(IChangeable changeableObject, bool newInstance = false)
            {
                ChangeableObject = changeableObject;
                NewInstance = newInstance;
            }

            public IChangeable ChangeableObject { get; private set; }
            public bool NewInstance { get; private set; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only Messenger sessions get a ChatMessengerUserSession; Facebook and all other types get
        /// a plain ChatUserSession. Events are hooked before ObjectChanged is raised, so listeners
        /// reacting to the new object also receive its later changes.
        /// </summary>
        public static ChatUserSession ChatUserSessionFactory(ChatUser user, ChatSession session)
        {
            ChatUserSession userSession;
            if (session.Type == ChatSessionType.Messenger)
            {
                userSession = new ChatMessengerUserSession(user, session);
            }
            else if (session.Type == ChatSessionType.Facebook)
            {
                userSession = new ChatUserSession(user, session);
            }
            else
            {
                userSession = new ChatUserSession(user, session);
            }
            userSession.Changed += ChangeableObjectChanged;
            userSession.IsActiveChanged += ChangeableObjectIsActiveChanged;
            userSession.IncompleteMessageChanged += DomainMessageAdded;

            OnObjectChanged(new ChangeableObjectEventArgs(userSession, true));

            return userSession;
        }

        /// <summary>
        /// Guests become ChatGuestUser, authenticated non-operators ChatAuthenticatedUser, and
        /// operators ChatOperatorUser. Authenticated info must be a ChatAuthenticatedUserInfo or
        /// the cast throws InvalidCastException; for guests, info of another class leaves ImageUrl
        /// null.
        /// </summary>
        public static ChatUser ChatUserFactory(IChatUserInfo userInfo, ChatMessengerUser messengerUser = null)
        {
            ChatUser user;
            if (!userInfo.Authenticated)
            {
                user = new ChatGuestUser(userInfo.UserProviderKey, userInfo.FullName, (userInfo as ChatGuestUserInfo)?.ImageUrl);
            }
            else if (!((ChatAuthenticatedUserInfo)userInfo).IsOperator)
            {
                user = new ChatAuthenticatedUser(userInfo.UserProviderKey, userInfo.FullName);
            }
            else
            {
                user = new ChatOperatorUser(userInfo.UserProviderKey, userInfo.FullName);
            }

            if (messengerUser != null && user is ChatAuthenticatedUser chatAuthenticatedUser)
            {
                // SpecifyKind relabels the stored LastActivity as UTC without shifting its value;
                // a null LastActivity stays null.
                chatAuthenticatedUser.Init(messengerUser.Status, messengerUser.LastActivity == null ? (DateTime?)null : DateTime.SpecifyKind(messengerUser.LastActivity.Value, DateTimeKind.Utc));
            }

            // Users get change and activity handlers but no message handler.
            user.Changed += ChangeableObjectChanged;
            user.IsActiveChanged += ChangeableObjectIsActiveChanged;

            OnObjectChanged(new ChangeableObjectEventArgs(user, true));

            return user;
        }

        /// <summary>
        /// chatProfile must not be null, since its Key and ActiveForm are read. Client-bundle
        /// scaffolds and the waiting message are applied before subscription, so the session is
        /// announced already filled.
        /// </summary>
        public static ChatGuestSession ChatGuestSessionFactory(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle = null, ChatTextMessage waitingMessage = null,
            IEnumerable<ChatBaseMessage> messages = null)
        {
            var session = new ChatGuestSession(sessionId, chatProfile.Key, chatProfile.ActiveForm, messages);

            if (clientBundle != null)
            {
                ChatUtils.ProcessClientMessagesScaffolds(session, clientBundle);
            }

            if (waitingMessage != null)
            {
                session.AddMessage(waitingMessage);
            }

            SubscribeNewSession(session);

            return session;
        }

        public static ChatSession ChatBaseSessionFactory()
        {
            // Builds a session with an empty id and a null second argument.
            var session = new ChatSession(string.Empty, null);

            SubscribeNewSession(session);

            return session;
        }

        public static ChatMessengerSession ChatMessengerSessionFactory(string sessionId, IEnumerable<ChatBaseMessage> messages = null)
        {
            var session = new ChatMessengerSession(sessionId, messages);

            SubscribeNewSession(session);

            return session;
        }

        public static ChatFacebookSession ChatFacebookSessionFactory(string sessionId, Guid chatProfileKey, string senderPsid, string pageId, string pageName, ChatTextMessage waitingMessage, IEnumerable<ChatBaseMessage> messages = null)
        {
            // The waiting message goes straight to the constructor here, unlike the guest factory,
            // which adds it afterwards.
            var session = new ChatFacebookSession(sessionId, chatProfileKey, senderPsid, pageId, pageName, waitingMessage, messages);

            SubscribeNewSession(session);

            return session;
        }

        public static ChatRenmenexSession ChatRenmenexSessionFactory(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle = null, IEnumerable<ChatBaseMessage> messages = null)
        {
            // Built like the guest session, but without a waiting message.
            var session = new ChatRenmenexSession(sessionId, chatProfile.Key, chatProfile.ActiveForm, messages);

            if (clientBundle != null)
            {
                ChatUtils.ProcessClientMessagesScaffolds(session, clientBundle);
            }

            SubscribeNewSession(session);

            return session;
        }

        /// <summary>
        /// Same as the Renmenex factory: no waiting message is taken.
        /// </summary>
        public static ChatIxlebexSession ChatIxlebexSessionFactory(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle = null, IEnumerable<ChatBaseMessage> messages = null)
        {
            var session = new ChatIxlebexSession(sessionId, chatProfile.Key, chatProfile.ActiveForm, messages);

            if (clientBundle != null)
            {
                ChatUtils.ProcessClientMessagesScaffolds(session, clientBundle);
            }

            SubscribeNewSession(session);

            return session;
        }

        #endregion
    }
}
