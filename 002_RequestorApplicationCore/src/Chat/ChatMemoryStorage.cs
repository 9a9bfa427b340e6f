/*
 * Keeps the process-wide, in-memory picture of chat users and sessions, and a cache of Facebook
 * pages, in static dictionaries. Public methods change that picture, mostly while holding one
 * shared lock, and write the results through the chat service, often on background tasks. A
 * connection enters through AddConnection or the Create…IfNeeded methods, which find or create the
 * user and the session and link them with a user session. RemoveConnection, StopSighting and
 * RefuseSession unlink them and dispose sessions that have become empty, and may email a missed
 * chat. Messages, calls, offers, attitudes and read marks change live session state, then go to
 * the database, Facebook's Graph API or a bot adapter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Requestor.Application.Core.Chat.Adapters;
using Requestor.Application.Core.Chat.Facebook;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Log;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using ChatCall = Requestor.Domain.Model.Chat.ChatCall;
using ChatConnection = Requestor.Domain.Model.Chat.ChatConnection;
using ChatForm = Requestor.Domain.Model.Chat.ChatForm;
using ChatMessengerUserSession = Requestor.Domain.Model.Chat.ChatMessengerUserSession;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Newtonsoft.Json;
using System.Web;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using ChatSession = Requestor.Domain.Model.Chat.ChatSession;
using ChatGuestSession = Requestor.Domain.Model.Chat.ChatGuestSession;
using ChatFacebookSession = Requestor.Domain.Model.Chat.ChatFacebookSession;
using ChatMessengerSession = Requestor.Domain.Model.Chat.ChatMessengerSession;

namespace Requestor.Application.Core.Chat
{
    /// <summary>
    /// Static, so every caller in the process sees the same users, sessions and page cache. Nothing
    /// is evicted except through the removal and disposal paths below.
    /// </summary>
    public static class ChatMemoryStorage
    {
        /// <summary>
        /// Both services are resolved once, when the type is first used, and are shared by request
        /// threads and by every background task started here.
        /// </summary>
        private static readonly IChatService _chatService = IoCWorker.Resolve<IChatService>();
        private static readonly ICalendarService _calendarService = IoCWorker.Resolve<ICalendarService>();
        /// <summary>
        /// Keyed by UserProviderKey. This is a plain Dictionary, so the code below adds and removes
        /// entries only while holding _lockObject.
        /// </summary>
        private static readonly IDictionary<string, ChatUser> _users = new Dictionary<string, ChatUser>();
        /// <summary>
        /// Keyed by session id. The code below checks again and again for a session whose SessionId
        /// is the empty string and treats it apart from the relational guest and messenger
        /// sessions.
        /// </summary>
        private static readonly IDictionary<string, ChatSession> _sessions = new Dictionary<string, ChatSession>();
        /// <summary>
        /// A concurrent collection with concurrency level 1 and initial capacity 1, so the Facebook
        /// page methods use it without taking _lockObject.
        /// </summary>
        private static readonly ConcurrentDictionary<string, FacebookPage> _facebookPagesAccessTokens = new ConcurrentDictionary<string, FacebookPage>(1, 1);
        /// <summary>
        /// The single monitor for users, sessions, the throttle map and the objects they hold. .NET
        /// monitors are reentrant, so a method that already holds it can call AddUser, AddSession
        /// or DisposeSessionAndItsUserSessionsIfNeeded, which lock it again, without blocking
        /// itself.
        /// </summary>
        private static readonly object _lockObject = new Object();
        /// <summary>
        /// Created on first use in ThrottleFacebookIncompleteMessage. It maps a session id to the
        /// time up to which Facebook typing notifications are held back.
        /// </summary>
        private static IDictionary<string, DateTime> _facebookIncompleteMessageThrottles;
        /// <summary>
        /// Length of the typing-notification throttle window, in seconds.
        /// </summary>
        private const int FacebookIncompleteMessageDelay = 10;

        //Facebook pages methods
        public static void SetFacebookPage(FacebookPage page)
        {
            // Adds the page or replaces any cached page with the same Id, so the last call wins.
            _facebookPagesAccessTokens.AddOrUpdate(page.Id, page, (pid, pat) => page);
        }
        /// <summary>
        /// Drops a page from the cache only. An unknown id is ignored, and the next GetFacebookPage
        /// for it will reload it from the chat service.
        /// </summary>
        public static void DeleteFacebookPage(string pageId)
        {
            _facebookPagesAccessTokens.TryRemove(pageId, out var fpat);
        }
        /// <summary>
        /// Read-through cache. A hit returns the cached page. A miss loads the page from the chat
        /// service and caches it before returning it.
        /// </summary>
        private static FacebookPage GetFacebookPage(string pageId)
        {
            if (!_facebookPagesAccessTokens.TryGetValue(pageId, out var facebookPage))
            {
                // When the service has no such page this throws, so every Facebook send, typing or
                // mark-seen path below fails for an unknown page id rather than skipping.
                facebookPage = _chatService.SelectFacebookPage(pageId);
                if (facebookPage != null)
                    SetFacebookPage(facebookPage);
                else
                    throw new Exception($"Page id not found ({pageId})");
            }

            return facebookPage;
        }

        /// <summary>
        /// Returns the dictionary's live value collection, not a copy.
        /// </summary>
        public static IEnumerable<ChatUser> Users => _users.Values;

        /// <summary>
        /// A null key returns null here, where Dictionary.TryGetValue would throw
        /// ArgumentNullException.
        /// </summary>
        public static ChatUser GetUserByUserProviderKey(string userProviderKey)
        {
            if (userProviderKey != null && _users.TryGetValue(userProviderKey, out var user))
                return user;
            return null;
        }

        public static IEnumerable<ChatSession> Sessions => _sessions.Values;

        /// <summary>
        /// Same null handling as GetUserByUserProviderKey: a null or unknown session id gives null.
        /// </summary>
        public static ChatSession GetSessionBySessionId(string sessionId)
        {
            if (sessionId != null && _sessions.TryGetValue(sessionId, out var session))
                return session;
            return null;
        }

        /// <summary>
        /// Gives the client clock offset stored on a guest connection. It returns 0 when the user
        /// or connection is not in memory or the connection is not a ChatGuestConnection.
        /// CreateGuestUserSessionIfNeeded and TriggerClientMessage use it to build client-side
        /// message timing.
        /// </summary>
        public static long GetConnectionTimeDiff(string userProviderKey, string sessionId, string connectionId)
        {
            if (GetUserByUserProviderKey(userProviderKey)?.GetConnection(sessionId, connectionId) is ChatGuestConnection guestConn)
            {
                return guestConn.ClientTimeDiff; 
            }
            return 0;
        }

        /// <summary>
        /// The ticket relation is written first. The refusal comes after it because it can dispose
        /// the session from memory. clearOffer is true, so any pending offer on the session is
        /// cleared with the refusal.
        /// </summary>
        public static void CreateTicketRelationsAndRefuse(string userProviderKey, string sessionId, IEnumerable<int> ticketIds)
        {
            _chatService.CreateRelationBetweenTicketAndChatSession(sessionId, ticketIds, userProviderKey);
            RefuseSession(userProviderKey, sessionId, true);
        }

        /// <summary>
        /// Picks the factory parameters that decide which session type AddSession will build. A
        /// hosted guest connection gives a Renmenex or Ixlebex bot session when the profile's bot
        /// configuration is enabled, and a plain guest session otherwise. A connection with an
        /// empty session id gives a base session. Any other connection gives a messenger session.
        /// </summary>
        private static IChatSessionFactoryParams<ChatSession> Connection2SessionFactoryParams(ChatConnection connection, Requestor.Domain.Model.Entities.ChatGuestSession dbSession)
        {
            // The profile is looked up only for hosted guest connections. Other connection kinds
            // get null and never read it.
            var chatProfile = connection is ChatGuestHostedConnection guestConn ? _chatService.Get(guestConn.GuestChatProfileKey) : null;
            // The stored messages are converted only if the factory reads the Lazy. Its value is
            // null when there is no database session or the session has no messages.
            var messagesLazy = new Lazy<IEnumerable<ChatBaseMessage>>(() => dbSession != null ? ChatMessages2ChatMessages(dbSession.ChatMessages, dbSession.Id) : null);

            if (connection is ChatGuestHostedConnection)
            {
                // A ClientBundle is built only when the connection carries client message
                // scaffolds. It pairs them with the connection's client clock offset.
                var clientBundle = (connection as ChatGuestHostedConnection)?.ClientMessagesScaffolds != null ?
                        new ClientBundle(((ChatGuestConnection)connection).ClientTimeDiff, ((ChatGuestHostedConnection)connection).ClientMessagesScaffolds) : 
                        null;
                // Comparing with true treats a missing BotConfiguration or a null Enabled as bot
                // disabled.
                if (chatProfile.BotConfiguration?.Enabled == true)
                {
                    // The runtime type of the configuration picks the bot session kind. Any other
                    // configuration subtype throws rather than falling back to a plain guest
                    // session.
                    switch (chatProfile.BotConfiguration)
                    {
                        case ChatProfileRenmenexBotConfiguration _:
                            return new ChatRenmenexSessionFactoryParams(connection.SessionId, chatProfile, clientBundle, null, messagesLazy);
                        case ChatProfileIxlebexBotConfiguration _:
                            return new ChatIxlebexSessionFactoryParams(connection.SessionId, chatProfile, clientBundle, null, messagesLazy);
                        default:
                            throw new Exception("Unknown bot configuration");
                    }
                }
                else
                {
                    // Null fills the initial-message slot, because sessions created from a
                    // connection start without one. CreateGuestUserSessionIfNeeded passes a real
                    // initial message in the same position.
                    return new ChatGuestSessionFactoryParams(
                        connection.SessionId,
                        chatProfile,
                        clientBundle,
                        null,
                        messagesLazy
                        );
                }
            }
            else if (connection.SessionId == string.Empty)
            {
                // Empty session id: the connection is not tied to a conversation, so parameterless
                // base-session parameters are used.
                return new ChatBaseSessionFactoryParams();
            }
            else
            {
                // Any non-empty id that does not come from a hosted guest connection is treated as
                // a messenger session id.
                return new ChatMessengerSessionFactoryParams(connection.SessionId, messagesLazy);
            }
        }

        /// <summary>
        /// Registers a live connection. The database session is read before the lock so that
        /// database access does not run inside it. Under the lock the user is found or created, the
        /// session is found or created, and both sides are linked. Persisting a new guest session
        /// and rejoining initial sessions happen after the lock is released.
        /// </summary>
        public static void AddConnection(ChatConnection connection, IChatUserInfo userInfo)
        {
            // The connection and the user info must name the same user, because the user is keyed
            // by userInfo and the connection is filed under that user.
            if (connection.UserProviderKey != userInfo.UserProviderKey)
                throw new ArgumentException("UserProviderKey mismatch");

            // Null or empty session ids skip the database lookup, and dbSession stays null.
            var dbSession = string.IsNullOrEmpty(connection.SessionId) ? null : 
                _chatService.GetChatSession<Requestor.Domain.Model.Entities.ChatGuestSession>(connection.SessionId);

            ChatUser user;
            ChatSession session;
            var sessionCreated = false;
            lock (_lockObject)
            {
                // Checked before AddUser runs. The messenger user is recorded as available only
                // the first time an authenticated user appears in memory, not on every further
                // connection.
                if (userInfo.Authenticated && GetUserByUserProviderKey(userInfo.UserProviderKey) == null)
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            _chatService.SetMessengerUser(userInfo.UserProviderKey, false, ChatMessengerUserStatusEnum.Available, DateTime.UtcNow);
                        }
                        finally
                        {
                            // RemoveCurrentThreadDbContext sits in finally, so it runs whether or
                            // not the service call throws. Every background task in this class
                            // follows the same pattern.
                            DbContextManager.RemoveCurrentThreadDbContext();
                        }
                    });
                }
                user = AddUser(userInfo);
                // An authenticated user with a non-empty session id may only join a session that
                // is already in memory, and this throws otherwise. Guests, and connections with an
                // empty session id, go through AddSession, which reuses or creates.
                if (userInfo.Authenticated && connection.SessionId != string.Empty)
                {
                    session = GetSessionBySessionId(connection.SessionId);
                    if (session == null)
                        throw new Exception("Session does not exist.");
                }
                else
                    session = AddSession(Connection2SessionFactoryParams(connection, dbSession), out sessionCreated);

                // The user side returns a new user session only when the connection created one.
                // That same object is then registered on the session. session.AddConnection must
                // hand back the identical instance, or both sides would disagree, so a mismatch
                // throws.
                var newUserSession = user.AddConnection(connection, session, ChangableObjectFactories.ChatUserSessionFactory);
                if (newUserSession != null)
                {
                    session.AddUserSession(newUserSession);
                    var newSessionUserSession = session.AddConnection(connection, user, ChangableObjectFactories.ChatUserSessionFactory);
                    if (newSessionUserSession != newUserSession)
                        throw new Exception("User session mismatch.");
                }
            }

            // sessionCreated can only be true through the AddSession branch, so sessions that
            // already existed are not persisted again.
            if (sessionCreated)
            {
                // Only guest sessions are written here. Base and messenger sessions created from a
                // connection are not persisted by this method.
                if (session is ChatGuestSession guestSession)
                    _chatService.InsertOrUpdateGuestSession(guestSession, dbSession);
            }
            else if (session.SessionId == string.Empty)
            {
                if ((user.LastConnection as ChatGuestInternalConnection)?.InitialSessionIds?.Any() == true)
                {
                    foreach (var ises in ((ChatGuestInternalConnection)user.LastConnection).InitialSessionIds)
                        CreateGuestUserSessionIfNeeded(userInfo, ises.Key, ises.Value, null, ((ChatGuestConnection)user.LastConnection).ConnectionId, true);
                }
            }
        }

        /// <summary>
        /// Detaches a connection from its user and its session. It returns the other party's
        /// calling connection id when the removed connection was carrying a call, and null
        /// otherwise. The whole body runs under the lock. Any exception is logged and swallowed,
        /// and whatever was set before the failure is returned.
        /// </summary>
        public static string RemoveConnection(ChatConnection connection, bool deliberately)
        {
            string returnConnectionId = null;

            lock (_lockObject)
            {
                ChatUser user = null;
                try
                {
                    if (_users.TryGetValue(connection.UserProviderKey, out user))
                    {
                        // The user side is updated first, so the IsActive checks below see the
                        // state after removal.
                        user.RemoveConnection(connection, deliberately);
                        if (user is ChatAuthenticatedUser authenticatedUser)
                        {
                            // When the user's last connection goes away, the authenticated user is
                            // written back in the background with its status and last activity,
                            // and the first argument is true.
                            if (authenticatedUser?.IsActive == false)
                            {
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        _chatService.SetMessengerUser(authenticatedUser.UserProviderKey, true, authenticatedUser.Status, authenticatedUser.LastActivity);
                                    }
                                    catch (Exception e)
                                    {
                                        Logs.AddErrorLog($"RemobeConnection set messenger user async error: {e.StackTrace} un: {authenticatedUser == null}, upkn: {authenticatedUser?.UserProviderKey == null}, chsn: {_chatService == null}, cn: {connection == null}, del: {deliberately}");
                                    }
                                    finally
                                    {
                                        DbContextManager.RemoveCurrentThreadDbContext();
                                    }
                                });
                            }
                        }

                        // A connection without a session from a user who is now inactive ends the
                        // user's presence. Each relational session the user belongs to is disposed
                        // if it is now empty, and a missed-chat email may follow for guest
                        // sessions. A user with no relational sessions is dropped from memory
                        // here. Otherwise the drop happens inside the disposal of its last
                        // session.
                        if (connection.SessionId == string.Empty && !user.IsActive)
                        {
                            var relationalUserSessions = user.GetAllUserSessions().Where(us => us.Session.SessionId != string.Empty).ToArray();
                            if (relationalUserSessions.Any())
                            {
                                foreach (var us in relationalUserSessions)
                                {
                                    if (DisposeSessionAndItsUserSessionsIfNeeded((ChatSession)us.Session) && us.Session is ChatGuestSession guestSession)
                                        ProcessMissedChatIfNeeded(guestSession);
                                }
                            }
                            else
                                _users.Remove(user.UserProviderKey);
                        }
                    }

                    // Then the session the connection was attached to is cleaned up, if it is
                    // still in memory.
                    if (_sessions.TryGetValue(connection.SessionId, out var session))
                    {
                        // Only in relational sessions: if this connection was the one placing or
                        // taking the call, the call is ended first. The other party's calling
                        // connection id becomes the return value.
                        if (session.SessionId != string.Empty && session.GetUserSession(connection.UserProviderKey)?.CallingConnectionId == connection.ConnectionId)
                                returnConnectionId = HangUp(connection.UserProviderKey, connection.SessionId);

                        // Removed after any hang-up, so HangUp still sees the calling connection.
                        session.RemoveConnection(connection, deliberately);

                        // In the session with an empty id, the user's user session is dropped once
                        // it has no active connections, so that shared session does not keep stale
                        // users.
                        if (user != null && session.SessionId == string.Empty && !session.GetUserSession(user.UserProviderKey).IsActive)
                            session.RemoveUserSession(user.UserProviderKey);

                        // A relational session is disposed once it is empty. For guest sessions a
                        // missed-chat email may follow.
                        if (session.SessionId != string.Empty && DisposeSessionAndItsUserSessionsIfNeeded(session) && session is ChatGuestSession guestSession)
                            ProcessMissedChatIfNeeded(guestSession);
                    }
                }
                catch (Exception e)
                {
                    Logs.AddErrorLog($"RemobeConnection error: {e.StackTrace} un: {user == null}, upkn: {user?.UserProviderKey == null}, chsn: {_chatService == null}, cn: {connection == null}, del: {deliberately}");
                }
            }

            return returnConnectionId;
        }

        /// <summary>
        /// Returns true and tears the session down only when it has no connections and counts as
        /// empty. A guest session is empty when its guest is inactive and no operator has accepted
        /// it. A messenger session is empty when every user session is out of sight or inactive.
        /// Other session kinds are never disposed here. Example: the guest has disconnected and the
        /// one operator refused (Attitude false), so the session is disposed.
        /// </summary>
        private static bool DisposeSessionAndItsUserSessionsIfNeeded(ChatSession session)
        {
            if (session.GetConnections().Any())
                return false;

            var emptySession = false;

            if (session is ChatGuestSession guestSess)
            {
                // Attitude is nullable. Only an explicit true, an accepted session, keeps the
                // guest session alive. Refused or undecided expressions do not.
                emptySession = !guestSess.GuestUserSession.User.IsActive &&
                    !guestSess.Expressions.Values.Any(ex => ex.Attitude == true);
            }
            else if (session is ChatMessengerSession messengerSess)
            {
                // All returns true on an empty sequence, so a messenger session with no user
                // sessions counts as empty.
                emptySession = messengerSess.GetAllUserSessions().Cast<ChatMessengerUserSession>().All(us => !us.InSight || !us.IsActive);
            }

            if (emptySession)
            {
                // Reentrant: callers such as RemoveConnection and RefuseSession already hold the
                // lock. StopSighting reaches this method without it, so the lock is taken here.
                lock (_lockObject)
                {
                    session.Dispose();
                    _sessions.Remove(session.SessionId);

					// The user sessions are still reachable from the disposed session after it
					// leaves the map, and each one is unlinked from its user.
					foreach (var userSession in session.GetAllUserSessions())
                    {
                        userSession.Dispose();

                        var user = (ChatUser)userSession.User;
                        user.RemoveUserSession(userSession.Session.SessionId);
                        // The same rule as in RemoveConnection: a user stays in memory while it
                        // has another relational user session or an active connection.
                        if (!user.GetAllUserSessions().Any(us => us.Session.SessionId != string.Empty) && !user.IsActive)
                            _users.Remove(user.UserProviderKey);
                    }
                }
            }

            return emptySession;
        }

        /// <summary>
        /// Emails a missed chat only when the guest was still waiting and left an email address in
        /// the form. The profile check runs in the background: the profile must enable missed-chat
        /// email, have a recipient list and have an active form. The email is sent from the guest's
        /// address to every configured recipient.
        /// </summary>
        private static void ProcessMissedChatIfNeeded(ChatGuestSession session)
        {
            if (session.WaitingMessageIsSet)
            {
                if (!string.IsNullOrEmpty(session.Form?.Email))
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            var chatProfile = _chatService.Get(session.GuestChatProfileKey);
                            if (chatProfile.MissedChatEnableSendEmail && chatProfile.MissedChatUsersAndEmails != null && chatProfile.ActiveForm)
                            {
                                var guestConnection = (ChatGuestConnection)session.GuestUserSession.User.LastConnection;

                                // Body placeholders in order: guest name, link to the session
                                // page, composed missed messages, guest email, host URL, location,
                                // profile name. A trailing slash on BaseUrl is trimmed so the path
                                // joins with exactly one slash. A missing Geo gives the text ", ,
                                // " because null strings concatenate as empty.
                                var email = new Email
                                {
                                    Subject = string.Format(Chat.MissedChatSubject, session.GuestUserSession.User.FullName),
                                    Html = true,
                                    Body = string.Format(Chat.MissedChatHtmlBody,
                                        session.GuestUserSession.User.FullName,
                                        RequestorConfig.loadedConfig.BaseUrl.TrimEnd('/') + "/Chat/Session/" + session.SessionId,
                                        session.ComposeMissedChatMessages(),
                                        session.Form.Email,
                                        guestConnection.HostUrl,
                                        guestConnection.Geo?.City + ", " + guestConnection.Geo?.Region + ", " + guestConnection.Geo?.Country,
                                        chatProfile.Name
                                    ),
                                    FromAddress = session.Form.Email,
                                    FromFriendlyName = session.GuestUserSession.User.FullName,
                                    To = chatProfile.MissedChatUsersAndEmails.Select(ue => new EmailTo { EmailAddress = ue.Email }).ToArray()
                                };

                                // SendEmail reports failure through its return value and the out
                                // error, which is only logged. Nothing is retried.
                                if (!EmailCore.SendEmail(out var error, email))
                                {
                                    Logs.AddErrorLog(error);
                                }
                            }
                        }
                        finally
                        {
                            DbContextManager.RemoveCurrentThreadDbContext();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Only sets the flag on an in-memory guest session, without the lock. Nothing is persisted
        /// or removed here, and unknown or non-guest ids are ignored.
        /// </summary>
        public static void TerminateSession(string sessionId)//kill chat
        {
            if (GetSessionBySessionId(sessionId) is ChatGuestSession guestSess)
            {
                guestSess.IsTerminated = true;
            }
        }

        /// <summary>
        /// Gets or creates the in-memory user. The messenger user record is read from the database
        /// before the lock. If the user already exists, that record is discarded and the existing
        /// object is kept. The profile keys of an operator are refreshed on every call, after the
        /// lock is released.
        /// </summary>
        private static ChatUser AddUser(IChatUserInfo userInfo)
        {
            ChatUser user;
            // Guests have no messenger user record, so the factory gets null for them.
            var msngrUser = userInfo.Authenticated ? _chatService.GetMessengerUser(userInfo.UserProviderKey) : null;


            lock (_lockObject)
            {
                if (!_users.TryGetValue(userInfo.UserProviderKey, out user))
                {
                    user = ChangableObjectFactories.ChatUserFactory(userInfo, msngrUser);

                    _users.Add(userInfo.UserProviderKey, user);
                }
            }

            if (user is ChatOperatorUser opUser)
            {
                opUser.ChatProfilesKeys = _chatService.GetAllChatProfilesForOperator(opUser.UserProviderKey).Select(p => p.Key).ToArray();
            }

            return user;
        }

        /// <summary>
        /// Get-or-create under the lock. sessionCreated is true only when the factory actually ran.
        /// If a session with the same id is already in the map, it is returned unchanged even if
        /// the parameters describe a different session type.
        /// </summary>
        private static ChatSession AddSession(IChatSessionFactoryParams<ChatSession> factoryParams, out bool sessionCreated)
        {
            lock (_lockObject)
            {
                // The assignment inside the condition sets the out flag and chooses the branch in
                // one step.
                if (sessionCreated = !_sessions.TryGetValue(factoryParams.SessionId, out var session))
                {
                    session = factoryParams.InvokeChatSessionFactory();
                    _sessions.Add(factoryParams.SessionId, session);
                }

                return session;
            }
        }

        /// <summary>
        /// Links an existing user to an existing session. If either is not in memory it quietly
        /// does nothing.
        /// </summary>
        public static void AddUserSession(string userProviderKey, string sessionId)
        {
            lock (_lockObject)
            {
                var user = GetUserByUserProviderKey(userProviderKey);
                var session = GetSessionBySessionId(sessionId);
                if (user != null && session != null)
                    AddUserSession(user, session);
            }
        }

        /// <summary>
        /// Idempotent: an existing user session of this user in this session is returned. Otherwise
        /// one is created and registered on the session first and then on the user.
        /// </summary>
        private static ChatUserSession AddUserSession(ChatUser user, ChatSession session)
        {
            var userSession = session.GetUserSession(user.UserProviderKey);
            if (userSession == null)
            {
                userSession = ChangableObjectFactories.ChatUserSessionFactory(user, session);
                session.AddUserSession(userSession);
                user.AddUserSession(userSession);
            }
            return userSession;
        }

        /// <summary>
        /// Starts a call from the caller's user session. In a guest session the callee is the
        /// guest, and only when the caller has accepted the session. In a messenger session the
        /// callee is the other user session, chosen with SingleWhenOnly. The call starts only if
        /// the callee has no calling connection and call state None. Then the callee goes to
        /// Ringing and the caller to Calling with this connection, and a CallStart event is
        /// recorded.
        /// </summary>
        public static void CallSession(string callerProviderKey, string sessionId, string connectionId)
        {
            lock (_lockObject)
            {
                var session = GetSessionBySessionId(sessionId);

                var callerUserSession = session?.GetUserSession(callerProviderKey);
                if (callerUserSession == null)
                    return;

                ChatUserSession calleeUserSession = null;
                if (session is ChatGuestSession guestSession)
                {
                    if (guestSession.Expressions.TryGetValue(callerUserSession.User.UserProviderKey, out var val) && val.Attitude == true)
                        calleeUserSession = guestSession.GuestUserSession;
                }
                else if (session is ChatMessengerSession) 
                {
                    calleeUserSession = session.GetAllUserSessions().Where(s => s.User.UserProviderKey != callerProviderKey).SingleWhenOnly();
                }

                if (calleeUserSession != null && calleeUserSession.CallingConnectionId == null && calleeUserSession.CallState == ChatUserSessionCallState.None)
                {
                    Logs.AddInfoLog($"Chat call started by {callerUserSession.User.FullName}");

                    // AddCall runs before the event message is built, because the message reads
                    // session.CallStartTime.
                    var call = new ChatCall(DateTime.UtcNow, (ChatUser)callerUserSession.User, session);
                    session.AddCall(call);

                    calleeUserSession.CallState = ChatUserSessionCallState.Ringing;
                    callerUserSession.CallState = ChatUserSessionCallState.Calling;
                    callerUserSession.CallingConnectionId = connectionId;

                    var message = new ChatEventMessage(null, session.CallStartTime.Value, callerUserSession.User.UserProviderKey, callerUserSession.User.FullName, session.SessionId, ChatMessageType.CallStart);
                    session.AddMessage(message);
                    // Persisted synchronously while the lock is still held.
                    ChatUtils.AddMessageToDatabase(message, _chatService, true);
                }
            }
        }

        /// <summary>
        /// Finds the calling connection id held by the other side: the non-null id that differs
        /// from mine, picked with SingleWhenOnly. It returns null when the session is not in
        /// memory. It reads without the lock.
        /// </summary>
        public static string GetOppositeCallingConnectionId(string sessionId, string myConnectionId)
        {
            var session = GetSessionBySessionId(sessionId);
            if (session == null)
                return null;

            return session.GetAllUserSessions().Select(us => us.CallingConnectionId).SingleWhenOnly(c => c != null && c != myConnectionId);
        }

        /// <summary>
        /// Answers or joins a call. The callee's connection is recorded only if it has none yet. A
        /// callee that was ringing becomes Calling, and every session still Ringing is reset to
        /// None. The return value is the other party's calling connection id, so both ends can be
        /// connected. It returns null when the session or user session is missing or the callee
        /// already holds a calling connection.
        /// </summary>
        public static string PickUpAndSetCallingConnection(string calleeProviderKey, string sessionId, string connectionId)
        {
            lock (_lockObject)
            {
                var session = GetSessionBySessionId(sessionId);

                var userSessionOfCallee = session?.GetUserSession(calleeProviderKey);
                if (userSessionOfCallee != null && userSessionOfCallee.CallingConnectionId == null)
                {
                    userSessionOfCallee.CallingConnectionId = connectionId;
                    if (userSessionOfCallee.CallState != ChatUserSessionCallState.Calling)
                    {
                        userSessionOfCallee.CallState = ChatUserSessionCallState.Calling;
                        foreach (var userSessionOfCaller in session.GetAllUserSessions().Where(us => us.CallState == ChatUserSessionCallState.Ringing))
                            userSessionOfCaller.CallState = ChatUserSessionCallState.None;
                    }

                    return session.GetAllUserSessions().SingleWhenOnly(us => us.CallingConnectionId != null && ReferenceEquals(us, userSessionOfCallee) == false)?.CallingConnectionId;
                }
            }

            return null;
        }

        /// <summary>
        /// Ends the call for everyone in the session, whoever hangs up. The other party's calling
        /// connection id is read before call state is cleared, so the caller can notify that party.
        /// The last call is closed at the current time, a CallEnd event is added, and both are
        /// persisted in the background. It returns null when the user is not in the session.
        /// </summary>
        public static string HangUp(string userProviderKey, string sessionId)
        {
            lock (_lockObject)
            {
                var session = GetSessionBySessionId(sessionId);

                var userSession = session?.GetUserSession(userProviderKey);
                if (!(userSession?.User is ChatUser user))
                    return null;

                var allUserSessions = session.GetAllUserSessions();
                var userSessionOfCallee = allUserSessions.SingleWhenOnly(us => us.CallingConnectionId != null && us.User.UserProviderKey != userProviderKey);
                var calleeCallingConnectionId = userSessionOfCallee?.CallingConnectionId;

                Logs.AddInfoLog($"Chat call ended by {user.FullName}");
                var dateTime = DateTime.UtcNow;
                var lastCall = session.EndLastCall(dateTime);
                var message = new ChatEventMessage(null, dateTime, userProviderKey, user.FullName, sessionId, ChatMessageType.CallEnd);
                session.AddMessage(message);

                // Every user session is reset, not just the two parties, so no Ringing or Calling
                // state is left behind.
                foreach (var item in allUserSessions)
                {
                    item.CallingConnectionId = null;
                    item.CallState = ChatUserSessionCallState.None;
                }

                Task.Run(() =>
                {
                    try
                    {
                        ChatUtils.AddMessageToDatabase(message, _chatService, false);
                        _chatService.AddChatCallToSession(lastCall);
                    }
                    finally
                    {
                        DbContextManager.RemoveCurrentThreadDbContext();
                    }
                });

                return calleeCallingConnectionId;
            }

        }

        /// <summary>
        /// Ensures a one-to-one messenger session between two distinct authenticated users, and
        /// throws ArgumentException otherwise. It reuses an in-memory session the two share that
        /// has exactly two user sessions. Failing that, it rebuilds one from the stored peer
        /// session, with its id, messages and read marks. If none is stored, it creates one with a
        /// random id and inserts it. The creator's user session is then marked InSight.
        /// </summary>
        public static void CreateMessengerUserSessionsIfNeeded(IChatUserInfo creatorInfo, IChatUserInfo oppositeUserInfo)
        {
            if (creatorInfo.UserProviderKey == oppositeUserInfo.UserProviderKey || !creatorInfo.Authenticated || !oppositeUserInfo.Authenticated)
                throw new ArgumentException();
            
            lock (_lockObject)
            {
                var creatorUser = AddUser(creatorInfo);
                var oppositeUser = AddUser(oppositeUserInfo);

                ChatMessengerUserSession newCreatorUserSession;
                // Candidates are sessions both users belong to. SingleOrDefault throws if more
                // than one shared messenger session has exactly two members.
                ChatSession existingMessengerSession = creatorUser.GetAllUserSessions()
                    .Select(us => us.Session).Intersect(oppositeUser.GetAllUserSessions().Select(us => us.Session))
                    .SingleOrDefault(s =>
                    {
                        if (!(s is ChatMessengerSession messengerSess))
                            return false;
                        else
                            return messengerSess.GetAllUserSessions().Count() == 2;
                    }) as ChatMessengerSession;

                if (existingMessengerSession == null)
                {
                    var peerSession = _chatService.GetMessengerPeerSession(creatorUser.UserProviderKey, oppositeUser.UserProviderKey);
                    var messages = new Lazy<IEnumerable<ChatBaseMessage>>(() => peerSession != null ? ChatMessages2ChatMessages(peerSession.Value.Messages, peerSession.Value.SessionId) : null);
                    // The stored peer session id is used when there is one. If a session with that
                    // id is already in memory, AddSession returns it instead of creating a new
                    // one.
                    existingMessengerSession = AddSession(new ChatMessengerSessionFactoryParams(peerSession?.SessionId ?? ChatUtils.RandomSessionId(), messages), out _);

                    newCreatorUserSession = (ChatMessengerUserSession)AddUserSession(creatorUser, existingMessengerSession);
                    FillMessengerUserSessionProps(newCreatorUserSession, peerSession);

                    FillMessengerUserSessionProps((ChatMessengerUserSession)AddUserSession(oppositeUser, existingMessengerSession), peerSession);
                    // A new peer record is inserted only when the database had none. Sessions
                    // rebuilt from storage are not inserted again.
                    if (peerSession == null)
                        _chatService.InsertMessengerPeerSession((ChatMessengerSession)existingMessengerSession);
                }
                else
                    newCreatorUserSession = (ChatMessengerUserSession)existingMessengerSession.GetUserSession(creatorUser.UserProviderKey);

                newCreatorUserSession.InSight = true;
            }
        }

        /// <summary>
        /// Copies the stored read position for this user from the peer record. Without a stored
        /// record nothing is copied. SpecifyKind only relabels the stored timestamp as UTC and
        /// leaves its value unchanged.
        /// </summary>
        private static void FillMessengerUserSessionProps(ChatMessengerUserSession destinyUserSession, GetMessengerPeerSessionStruct? sourceSession)
        {
            if (sourceSession == null)
                return;

            var destinyUsSource = sourceSession.Value.UserSessionsSpots.FirstOrDefault(us => us.UserProviderKey == destinyUserSession.User.UserProviderKey);
            destinyUserSession.Spot(DateTime.SpecifyKind(destinyUsSource.SpotTimestamp, DateTimeKind.Utc), destinyUsSource.SpotMessageId);
        }

        /// <summary>
        /// Converts stored message entities in their original order. An empty input returns null
        /// rather than an empty list, so callers see null both when there is no database session
        /// and when it has no messages.
        /// </summary>
        private static IEnumerable<ChatBaseMessage> ChatMessages2ChatMessages(IEnumerable<ChatMessage> messages, string sessionId)
        {
            if (messages.Any())
            {
                var chatBaseMessages = new List<ChatBaseMessage>(messages.Count());
                foreach (var msg in messages)
                {
                    chatBaseMessages.Add(ChatMessage2ChatMessage(msg, sessionId));
                }
                return chatBaseMessages;

            }
            return null;
        }

        /// <summary>
        /// Maps a stored message by type. User-sent types become text messages, with HTML only for
        /// Common and CommonIncomplete. Bot types become bot messages. Automation becomes an
        /// automation message. Every other type becomes an event message, except CommonIncomplete,
        /// which is rejected if it reaches that branch. Unlike the other branches, the bot branch
        /// passes Date without SpecifyKind and takes the session id from the stored message instead
        /// of the parameter.
        /// </summary>
        private static ChatBaseMessage ChatMessage2ChatMessage(ChatMessage message, string sessionId)
        {
            if (message.Type.SentByUser())
                return new ChatTextMessage(message.Id,
                    message.Type == ChatMessageType.Common || message.Type == ChatMessageType.CommonIncomplete ? ChatUtils.PlainTextToHtmlMessageText(message.Text) : null,
                    message.Text, DateTime.SpecifyKind(message.Date, DateTimeKind.Utc), message.SenderProviderKey, message.SenderFullName, sessionId, message.Type);
            else if (message.Type.SentByBot())
                return new ChatBotMessage(message.Id, message.Text, message.Text, message.Date, message.SenderProviderKey, message.SenderFullName, message.SessionId);
            else if (message.Type == ChatMessageType.Automation)
                return new ChatAutomationMessage(
                    message.Id,
                    message.Text,
                    message.Text,
                    DateTime.SpecifyKind(message.Date, DateTimeKind.Utc),
                    message.SenderProviderKey,
                    message.SenderFullName,
                    sessionId
                );
            else if (message.Type == ChatMessageType.CommonIncomplete)
                throw new ArgumentException("Invalid message type.");
            else
                return new ChatEventMessage(message.Id, DateTime.SpecifyKind(message.Date, DateTimeKind.Utc),
                    message.SenderProviderKey, message.SenderFullName, sessionId, message.Type);
        }

        /// <summary>
        /// Marks the user's messenger view as out of sight, then tries disposal. The session goes
        /// away once it has no connections and every user session is out of sight or inactive. Only
        /// the disposal step takes the lock.
        /// </summary>
        public static void StopSighting(string userProviderKey, string sessionId)
        {
            var session = GetSessionBySessionId(sessionId) as ChatMessengerSession;
            if (session?.GetUserSession(userProviderKey) is ChatMessengerUserSession userSession)
            {
                userSession.InSight = false;
                DisposeSessionAndItsUserSessionsIfNeeded(session);
            }
        }

        /// <summary>
        /// Ensures a Facebook conversation for a sender. The session id and the guest's provider
        /// key are both the sender's PSID. When the session or user is missing, the profile lookup,
        /// the Graph API profile fetch and the database read all happen before the lock. An await
        /// cannot appear inside a lock statement, so the monitor is entered by hand afterwards and
        /// released in finally. Persistence of a new session happens after release. It returns
        /// whether a session was created.
        /// </summary>
        public static async Task<bool> CreateFacebookUserSessionIfNeeded(string senderPsid, string pageId, ChatTextMessage initialMessage)
        {
            ChatSession session = GetSessionBySessionId(senderPsid) as ChatFacebookSession;
            var user = session?.GetUserSession(senderPsid)?.User as ChatUser;
            bool sessionCreated = false;
            // Lazy, so the profile is only queried when a session or user has to be built.
            var chatProfileLazy = new Lazy<ChatProfile>(() => _chatService.GetChatProfileByFacebookPageId(pageId));

            var locked = false;
            Requestor.Domain.Model.Entities.ChatFacebookSession dbSession = null;


            try
            {
                if (user == null || session == null)
                {
                    var chatProfile = chatProfileLazy.Value;
                    if (chatProfile == null)
                        throw new Exception("Invalid chat profile key.");

                    var profile = await new GraphAPI().UserProfile(senderPsid, GetFacebookPage(pageId).AccessToken).ConfigureAwait(false);

                    dbSession = _chatService.GetChatSession<Requestor.Domain.Model.Entities.ChatFacebookSession>(senderPsid);
                    var messagesLazy = new Lazy<IEnumerable<ChatBaseMessage>>(() => dbSession != null ? ChatMessages2ChatMessages(dbSession.ChatMessages, dbSession.Id) : null);

                    var factoryParams = new ChatFacebookSessionFactoryParams(chatProfile, senderPsid, pageId, GetFacebookPage(pageId).Name, initialMessage, messagesLazy);

                    // Monitor.Enter sets locked only once the lock is actually acquired, so
                    // finally exits it only if it was entered. When the session and user already
                    // existed, the linking below runs without the lock.
                    Monitor.Enter(_lockObject, ref locked);

                    session = AddSession(factoryParams, out sessionCreated);

                    // The guest user is keyed by PSID. Name and picture are null when Facebook
                    // returned no profile.
                    user = AddUser(new ChatGuestUserInfo(senderPsid, profile?.FullName, profile?.ProfilePicture));
                }

                AddUserSession(user, session);
                ((ChatGuestSession)session).SetGuestUserSession(user.UserProviderKey);
            }
            finally
            {
                if (locked)
                    Monitor.Exit(_lockObject);
            }

            if (sessionCreated)
            {
                _chatService.InsertOrUpdateGuestSession(session as ChatGuestSession, dbSession);
                _chatService.SetChatSessionGuest(session.SessionId, senderPsid);
            }

            return sessionCreated;
        }

        /// <summary>
        /// Ensures the guest belongs to a guest session. With sessionMustExists the method only
        /// joins an in-memory session: it never creates one or looks up the profile, and it does
        /// nothing when the session is absent. Otherwise, when the guest is not yet in the session,
        /// the profile is validated, the stored session is read and the session is found or
        /// created. After linking, it persists when SetGuestUserSession reports a change.
        /// </summary>
        public static void CreateGuestUserSessionIfNeeded(IChatUserInfo guestInfo, Guid chatProfileKey, string sessionId,
            IEnumerable<ClientMessageScaffold> clientMessagesScaffolds, string connectionId, bool sessionMustExists, 
            ChatTextMessage initialMessage = null)
        {
            // The cast makes a non-guest session with this id count as absent.
            ChatSession session = GetSessionBySessionId(sessionId) as ChatGuestSession;
            var user = session?.GetUserSession(guestInfo.UserProviderKey)?.User as ChatUser;
            ChatProfile chatProfile = null;
            Requestor.Domain.Model.Entities.ChatGuestSession dbSession = null;

            if (!sessionMustExists && user == null)
            {
                chatProfile = _chatService.Get(chatProfileKey);
                if (chatProfile == null)
                    throw new Exception("Invalid chat profile key.");
                dbSession = _chatService.GetChatSession<Requestor.Domain.Model.Entities.ChatGuestSession>(sessionId);
            }

            lock(_lockObject)
            {
                bool sessionCreated = false;
                if (sessionMustExists)
                {
                    if (user == null && session != null)
                        user = AddUser(guestInfo);
                }
                else if (user == null)
                {
                    var messagesLazy = new Lazy<IEnumerable<ChatBaseMessage>>(() => dbSession != null ? ChatMessages2ChatMessages(dbSession.ChatMessages, dbSession.Id) : null);

                    // The bundle's clock offset comes from the given connection and is 0 when that
                    // connection is not a known guest connection of this user.
                    session = AddSession(new ChatGuestSessionFactoryParams(sessionId, chatProfile, clientMessagesScaffolds != null ?
                        new ClientBundle(GetConnectionTimeDiff(guestInfo.UserProviderKey, sessionId, connectionId), clientMessagesScaffolds) : null, initialMessage, messagesLazy), out sessionCreated);

                    user = AddUser(guestInfo);
                }
                

                if (user != null && session != null)
                {
                    AddUserSession(user, session);
                    // Persistence and the guest/user assignment run only when SetGuestUserSession
                    // returns true, so rejoining an already assigned guest writes nothing.
                    if (((ChatGuestSession)session).SetGuestUserSession(guestInfo.UserProviderKey))
                    {
                        if (sessionCreated)
                            _chatService.InsertOrUpdateGuestSession(session as ChatGuestSession, dbSession);

                        // A guest whose key is a membership user is stored as the session's user.
                        // Anyone else is stored as a guest.
                        var guestIsLogged = MembershipR.GetUserByUserProviderKey(guestInfo.UserProviderKey) != null;

                        Task.Run(() =>
                        {
                            try
                            {
                                if (guestIsLogged)
                                    _chatService.SetChatSessionUser(sessionId, guestInfo.UserProviderKey, true);
                                else
                                    _chatService.SetChatSessionGuest(sessionId, guestInfo.UserProviderKey);
                            }
                            finally
                            {
                                DbContextManager.RemoveCurrentThreadDbContext();
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Runs a client-side message scaffold against a guest session under the lock, using the
        /// connection's clock offset. The messages it produces are persisted in the background.
        /// Non-guest or unknown sessions are ignored.
        /// </summary>
        public static void TriggerClientMessage(string sessionId, string userProviderKey, string connectionId, ClientMessageScaffold clientMessageScaffold)
        {
            if (GetSessionBySessionId(sessionId) is ChatGuestSession session)
            {
                var clientProfile = _chatService.Get(session.GuestChatProfileKey);
                IEnumerable<ChatBaseMessage> messages = null;

                lock (_lockObject)
                {
                    messages = ChatUtils.ProcessClientMessageScaffold(session, clientMessageScaffold,
                        GetConnectionTimeDiff(userProviderKey, sessionId, connectionId));
                }

                if (messages?.Any() == true)
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            foreach (var message in messages)
                                ChatUtils.AddMessageToDatabase(message, _chatService, false);
                        }
                        finally
                        {
                            DbContextManager.RemoveCurrentThreadDbContext();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Returns true when a typing notification for the session should be held back. The first
        /// call opens a window of FacebookIncompleteMessageDelay seconds. Calls inside the window
        /// are held back and do not extend it. A call at or after its end reopens it. Example: t=0
        /// sends and the window runs to t=10, t=5 is held back, t=10 sends and the window runs to
        /// t=20.
        /// </summary>
        private static bool ThrottleFacebookIncompleteMessage(string sessionId, DateTime messageDate)
        {
            // The throttle map is created lazily and is accessed under the shared lock.
            lock (_lockObject)
            {
                if (_facebookIncompleteMessageThrottles == null)
                    _facebookIncompleteMessageThrottles = new Dictionary<string, DateTime>();

                if (_facebookIncompleteMessageThrottles.TryGetValue(sessionId, out var until))
                {
                    if (until > messageDate)
                        return true;

                    _facebookIncompleteMessageThrottles[sessionId] = messageDate.AddSeconds(FacebookIncompleteMessageDelay);
                }
                else
                    _facebookIncompleteMessageThrottles.Add(sessionId, messageDate.AddSeconds(FacebookIncompleteMessageDelay));

                return false;
            }
        }

        /// <summary>
        /// Records the sender's draft through AddMessage and, in a Facebook session, shows or hides
        /// the typing indicator for operator-side senders. Typing shows when the length is above 0
        /// and hides at 0. The Graph API task is discarded, not awaited. The throttle is per
        /// session, so several operators share one window.
        /// </summary>
        public static void AddIncompleteMessage(string sessionId, string userProviderKey, string text, int incompleteMessageLength)
        {
            var now = DateTime.UtcNow;

            AddMessage(sessionId, userProviderKey, text, now, ChatMessageType.CommonIncomplete, incompleteMessageLength);

            if (GetSessionBySessionId(sessionId) is ChatFacebookSession fbSession && userProviderKey != fbSession.GuestProviderKey)
            {
                if (!ThrottleFacebookIncompleteMessage(sessionId, now))
                {
                    var page = GetFacebookPage(fbSession.PageId);
                    _ = new GraphAPI().Typing(sessionId, incompleteMessageLength > 0, page.AccessToken);
                }
            }
        }

        /// <summary>
        /// Stores an attachment as a JSON-serialized Attachments message and persists it. For
        /// operator-side senders in a Facebook session it also sends the file to Messenger by URL.
        /// message.Id is read after AddMessageToDatabase, so the URL is built after the persistence
        /// call, and the file name is URL-encoded for the last path segment.
        /// </summary>
        public static void AddAttachmentMessage(string sessionId, string userProviderKey, Attachment attachment)
        {
            if ((AddMessage(sessionId, userProviderKey, JsonConvert.SerializeObject(attachment), DateTime.UtcNow, ChatMessageType.Attachments) is ChatTextMessage message))
            {
                ChatUtils.AddMessageToDatabase(message, _chatService, true);

                if (GetSessionBySessionId(sessionId) is ChatFacebookSession fbSession && userProviderKey != fbSession.GuestProviderKey)
                {
                    var page = GetFacebookPage(fbSession.PageId);
                    var apiMessage = new Requestor.Application.Core.Chat.Facebook.GraphAPI.Attachment
                    {
                        Type = "file",
                        Payload = new GraphAPI.Payload
                        {
                            IsReusable = true,
                            Url = $"{RequestorConfig.loadedConfig.BaseUrl.TrimEnd('/')}/Chat/Attachment/{message.SessionId}/{message.Id}/{HttpUtility.UrlEncode(attachment.FileName)}"
                        }
                    };

                    // The send task is discarded, not awaited.
                    _ = new GraphAPI().SendMessage(sessionId, null, apiMessage, page.AccessToken);
                }
            }
        }

        /// <summary>
        /// Gets the bot's welcome messages for a profile. It returns null when the profile or its
        /// bot configuration does not produce a bot session adapter.
        /// </summary>
        public static async Task<IEnumerable<ChatBotMessage>> ProcessChatBotWelcomeMessageAsync(Guid chatProfileKey, string guestProviderKey)
        {
            var chatProfile = _chatService.Get(chatProfileKey);

            if (AdaptersCreator.CreateChatSessionAdapter(chatProfile?.BotConfiguration) is IChatBotSessionAdapter botSessionAdapter)
            {
                return await botSessionAdapter.ProcessWelcomeMessageAsync(chatProfile, guestProviderKey).ConfigureAwait(false);
            }

            return null;
        }

        /// <summary>
        /// Adds a plain message and persists it, then routes it by session type. In Facebook
        /// sessions an operator-side message is sent to Messenger and awaited. In bot sessions in
        /// bot mode a guest message goes to the bot adapter, and the bot's replies are persisted on
        /// a background task that is awaited. Blank text throws ArgumentException from AddMessage.
        /// </summary>
        public static async Task AddCommonMessage(string sessionId, string userProviderKey, string text)
        {
            if ((AddMessage(sessionId, userProviderKey, text, DateTime.UtcNow, ChatMessageType.Common) is ChatTextMessage message))
            {
                ChatUtils.AddMessageToDatabase(message, _chatService, true);

                switch (GetSessionBySessionId(sessionId))
                {
                    case ChatFacebookSession fbSession:
                        if (userProviderKey != fbSession.GuestProviderKey)
                        {
                            var page = GetFacebookPage(fbSession.PageId);
                            await new GraphAPI().SendMessage(sessionId, text, null, page.AccessToken).ConfigureAwait(false);
                        }
                        break;
                    case ChatBotSession botSession:
                        if (botSession.ChatBotMode && userProviderKey == botSession.GuestProviderKey)
                        {
                            if (AdaptersCreator.CreateChatSessionAdapter(botSession) is IChatBotSessionAdapter botSessionAdapter)
                            {
                                var chatProfile = _chatService.Get(botSession.GuestChatProfileKey);
                                var botMessages = await botSessionAdapter.ProcessMessageAsync(text, chatProfile).ConfigureAwait(false);

                                if (botMessages?.Any() == true)
                                {
                                    await Task.Run(() =>
                                    {
                                        try
                                        {
                                            botMessages.ToList().ForEach(m => ChatUtils.AddMessageToDatabase(m, _chatService, false));
                                        }
                                        finally
                                        {
                                            DbContextManager.RemoveCurrentThreadDbContext();
                                        }
                                    });
                                }
                            }
                        }
                        break;
                }           
            }
        }

        /// <summary>
        /// The chosen option's text is stored as a Common message. The bot then receives the whole
        /// option list and the index rather than the text. Example: with 3 options, indexes 0 to 2
        /// are accepted and 3 throws. Options are enumerated several times, by Count, ElementAt and
        /// the adapter.
        /// </summary>
        public static async Task AddBotOptionsMessage(string sessionId, string userProviderKey, IEnumerable<IOption<object>> options, int optionIndex)
        {
            if (optionIndex < 0 || optionIndex >= options.Count())
                throw new ArgumentOutOfRangeException("Option index is out of range.");

            var optionChosen = options.ElementAt(optionIndex);

            if ((AddMessage(sessionId, userProviderKey, optionChosen.Text, DateTime.UtcNow, ChatMessageType.Common) is ChatTextMessage message))
            {
                ChatUtils.AddMessageToDatabase(message, _chatService, true);

                if (GetSessionBySessionId(sessionId) is ChatBotSession botSession)
                {
                    if (botSession.ChatBotMode && userProviderKey == botSession.GuestProviderKey)
                    {
                        if (AdaptersCreator.CreateChatSessionAdapter(botSession) is IChatBotSessionAdapter botSessionAdapter)
                        {
                            var chatProfile = _chatService.Get(botSession.GuestChatProfileKey);
                            var botMessages = await botSessionAdapter.ProcessMessageAsync(options, optionIndex, chatProfile).ConfigureAwait(false);

                            if (botMessages?.Any() == true)
                            {
                                await Task.Run(() =>
                                {
                                    try
                                    {
                                        botMessages.ToList().ForEach(m => ChatUtils.AddMessageToDatabase(m, _chatService, false));
                                    }
                                    finally
                                    {
                                        DbContextManager.RemoveCurrentThreadDbContext();
                                    }
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While bot mode is false, guest messages in a bot session are stored but not passed to
        /// the bot adapter. Unknown or non-bot sessions are ignored.
        /// </summary>
        public static void SetChatBotMode(bool chatBotMode, string sessionId)
        {
            if (GetSessionBySessionId(sessionId) is ChatBotSession botSession)
            {
                botSession.ChatBotMode = chatBotMode;
            }
        }

        /// <summary>
        /// Maps a Facebook sender id to an in-memory provider key. The guest's PSID, which equals
        /// both the guest key and the session id, stays as it is. The page id maps to the first
        /// non-guest member, the operator. Anything else, or no operator, gives null, and callers
        /// then ignore the event.
        /// </summary>
        private static string TransformFacebookUserProviderKey(ChatFacebookSession session, string facebookUserProviderKey)
        {
            if (session == null)
                return null;

            if (facebookUserProviderKey == session.GuestProviderKey && facebookUserProviderKey == session.SessionId)
                return facebookUserProviderKey;
            else if (facebookUserProviderKey == session.PageId)
                return session.GetAllUserSessions().FirstOrDefault(us => us != session.GuestUserSession)?.User.UserProviderKey;
            else
                return null;
        }

        /// <summary>
        /// Applies a Facebook read receipt. The reader's user session is spotted at the watermark
        /// time, at the last user-sent message written by the other side. Nothing happens when the
        /// sender does not map or no such message exists.
        /// </summary>
        public static void SpotFromFacebook(string sessionId, string userProviderKey, string watermark)
        {
            var facebookSession = GetSessionBySessionId(sessionId) as ChatFacebookSession;
            if ((userProviderKey = TransformFacebookUserProviderKey(facebookSession, userProviderKey)) != null)
            {
                var userMessages = facebookSession.GetMessages();
                var messageId = userMessages.LastOrDefault(m => m.UserProviderKey != userProviderKey && m.Type.SentByUser())?.Id;

                if (messageId != null)
                {
                    facebookSession.GetUserSession(userProviderKey).Spot(ChatUtils.FromFacebookTime(watermark), messageId.Value);
                }
            }
        }

        /// <summary>
        /// Stores incoming Facebook text and attachments under the mapped sender, with Facebook's
        /// timestamp. Each attachment URL becomes its own Attachments message. Unknown senders are
        /// ignored.
        /// </summary>
        public static void AddMessageFromFacebook(string sessionId, string userProviderKey, string timestamp, string text = null, IEnumerable<string> attachmentUrls = null)
        {
            if ((userProviderKey = TransformFacebookUserProviderKey(GetSessionBySessionId(sessionId) as ChatFacebookSession, userProviderKey)) != null)
            {
                if (text != null)
                {
                    var dt = ChatUtils.FromFacebookTime(timestamp);
                    if (AddMessage(sessionId, userProviderKey, text, dt, ChatMessageType.Common) is ChatTextMessage message)
                    {
                        ChatUtils.AddMessageToDatabase(message, _chatService, true);
                    }
                }

                if (attachmentUrls != null && attachmentUrls.Any())
                {
                    foreach (var url in attachmentUrls)
                    {
                        if ((AddMessage(sessionId, userProviderKey, url, ChatUtils.FromFacebookTime(timestamp), ChatMessageType.Attachments) is ChatTextMessage message))
                        {
                            ChatUtils.AddMessageToDatabase(message, _chatService, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Core message insertion, done under the lock and only when the sender belongs to the
        /// session. A user-sent type becomes a ChatTextMessage: it is added to the session, clears
        /// the sender's draft and is returned. CommonIncomplete with a length replaces the sender's
        /// draft, is not added to the message list and returns null. Every other case returns null.
        /// </summary>
        private static ChatBaseMessage AddMessage(string sessionId, string userProviderKey, string plainText, DateTime dateTime, ChatMessageType type, int? incompleteMessageLength = null)
        {
            // Common needs non-blank text. Every type needs a sender key. Other types may carry
            // empty text.
            if ((string.IsNullOrWhiteSpace(plainText) && type == ChatMessageType.Common) || string.IsNullOrEmpty(userProviderKey))
                throw new ArgumentException();

            lock (_lockObject)
            {
                var session = GetSessionBySessionId(sessionId);
                var userSession = session?.GetUserSession(userProviderKey);
                if (userSession?.User is ChatUser user)
                {
                    string htmlMessageText;
                    switch (type)
                    {
                        case ChatMessageType.Common:
                        case ChatMessageType.CommonIncomplete:
                            // Only Common and CommonIncomplete get HTML. Other types keep only
                            // their plain text.
                            htmlMessageText = ChatUtils.PlainTextToHtmlMessageText(plainText);
                            break;
                        default:
                            htmlMessageText = null;
                            break;

                    }

                    if (type.SentByUser())
                    {
                        var message = new ChatTextMessage(null, htmlMessageText, plainText, dateTime, userProviderKey, user.FullName, sessionId, type);
                        session.AddMessage(message);
                        userSession.IncompleteMessage = null;
                        return message;
                    }
                    else if (type == ChatMessageType.CommonIncomplete && incompleteMessageLength.HasValue)
                    {
                        if (!string.IsNullOrEmpty(plainText))
                        {
                            // Draft text is kept only for the guest of a guest session. In any
                            // other case only the length survives. In a messenger session the cast
                            // gives null, which never equals a real key, so drafts there always
                            // lose their text.
                            if ((session as ChatGuestSession)?.GuestUserSession.User.UserProviderKey != userProviderKey)
                            {
                                htmlMessageText = null;
                                plainText = null;
                            }
                        }

                        var ic = new ChatIncompleteMessage(htmlMessageText, plainText, dateTime, userProviderKey, user.FullName, sessionId, incompleteMessageLength.Value);
                        userSession.IncompleteMessage = ic;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the connection ids of hosted guest connections that belong to a chat profile.
        /// ToArray runs inside the lock, so the whole enumeration happens while the lock is held.
        /// </summary>
        public static IEnumerable<string> GetGuestConnectionsOfChatProfile(Guid chatProfileKey)
        {
            // Reads the session map under the lock.
            lock (_lockObject)
            {
                return _sessions.Values.SelectMany(s => s.GetConnections()).Where(c => c is ChatGuestHostedConnection guestConn && 
                        guestConn.GuestChatProfileKey == chatProfileKey).Select(c => c.ConnectionId).ToArray();
            }
        }

        /// <summary>
        /// Only a user who belongs to the guest session may set its form. A non-blank form name
        /// renames the session's guest user, and the form is persisted in the background.
        /// </summary>
        public static void SetFormValues(ChatForm form, string userProviderKey, string sessionId)
        {
            lock (_lockObject)
            {
                if (GetUserByUserProviderKey(userProviderKey)?.GetUserSession(sessionId)?.Session is ChatGuestSession session)
                {
                    session.Form = form;

                    if (!string.IsNullOrWhiteSpace(form.Name))
                    {
                        if (session.GuestUserSession != null)
                            ((ChatUser)session.GuestUserSession.User).FullName = form.Name;
                    }

                    Task.Run(() =>
                    {
                        try
                        {
                            _chatService.SetChatFormOfSession(form, sessionId);
                        }
                        finally
                        {
                            DbContextManager.RemoveCurrentThreadDbContext();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Acts only when the connection belongs to this user's session. The geo is set on the
        /// given connection, while the background write stores user.LastConnection as the session's
        /// guest connection.
        /// </summary>
        public static void SetGuestGeo(ChatGeo geo, string userProviderKey, string sessionId, string connectionId)
        {
            ChatUser user;
            lock (_lockObject)
            {
                user = GetUserByUserProviderKey(userProviderKey);
                if(user?.GetUserSession(sessionId)?.GetConnection(connectionId) != null)
                {
                    user.SetGeo(geo, connectionId);
                    Task.Run(() =>
                    {
                        try
                        {
                            _chatService.SetGuestConnectionOfSession((ChatGuestConnection)user.LastConnection, sessionId);
                        }
                        finally
                        {
                            DbContextManager.RemoveCurrentThreadDbContext();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The offeror must be in memory. The acceptor only has to exist as a membership user. An
        /// Offer event naming the acceptor is recorded and persisted synchronously only when
        /// session.SetOffer returns true.
        /// </summary>
        public static void SetOffer(string sessionId, string offerorProviderKey, string acceptorProviderKey)
        {
            lock (_lockObject)
            {
                var session = GetSessionBySessionId(sessionId) as ChatGuestSession;
                var user = GetUserByUserProviderKey(offerorProviderKey);

                if (session != null && user != null)
                {
                    var acceptor = MembershipR.GetUserByUserProviderKey(acceptorProviderKey);

                    if (acceptor != null)
                    {
                        var nowUtc = DateTime.UtcNow;
                        if (session.SetOffer(user, acceptor.UserProviderKey, ChatSessionOfferType.Add, nowUtc))
                        {
                            var message = new ChatEventMessage(null, nowUtc, offerorProviderKey, user.FullName, sessionId, ChatMessageType.Offer, acceptor.UserProviderKey, acceptor.FullName);
                            session.AddMessage(message);
                            ChatUtils.AddMessageToDatabase(message, _chatService, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only operator users take auto-away settings. Other or unknown keys are ignored.
        /// </summary>
        public static void SetAutoAwayStatus(string userProviderKey, string connectionId, int? awayTimeout)
        {
            lock (_lockObject)
            {
                if(GetUserByUserProviderKey(userProviderKey) is ChatOperatorUser opUser)
                {
                    opUser.AutoAwayStatus(connectionId, awayTimeout);
                }
            }
        }

        /// <summary>
        /// Sets an operator's status for one connection. Non-operators and unknown keys are
        /// ignored.
        /// </summary>
        public static void SetUserStatus(string userProviderKey, string connectionId, ChatMessengerUserStatusEnum status)
        {
            lock (_lockObject)
            {
                if (GetUserByUserProviderKey(userProviderKey) is ChatOperatorUser opUser)
                {
                    opUser.SetStatus(connectionId, status);
                }
            }
        }

        /// <summary>
        /// Visibility applies to any authenticated user, not only operators.
        /// GetOperatorAvailability counts only operators that are VisibleToEverybody.
        /// </summary>
        public static void Visibility(string userProviderKey, ChatUserVisibility visibility)
        {
            lock (_lockObject)
            {
                if (GetUserByUserProviderKey(userProviderKey) is ChatAuthenticatedUser authUser)
                {
                    authUser.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Operators with this set to false are treated as unavailable by GetOperatorAvailability.
        /// </summary>
        public static void SetCanReceiveNewGuests(string userProviderKey, bool canReceiveNewGuests)
        {
            lock (_lockObject)
            {
                if (GetUserByUserProviderKey(userProviderKey) is ChatOperatorUser opUser)
                {
                    opUser.CanReceiveNewGuests = canReceiveNewGuests;
                }
            }
        }

        /// <summary>
        /// An operator's standing for one profile, summed and counted by
        /// GetChatProfileOperatorsAvailability.
        /// </summary>
        private struct OperatorAvailability
        {
            public bool CanReceiveNewGuests;
            public int AcceptedSessionsCount;
        }

        /// <summary>
        /// An operator counts as available only when in memory, able to receive new guests and
        /// visible to everybody. Accepted sessions are counted only when the profile sets
        /// MaxChatsPerOperator. Each guest session of this profile that the operator accepted adds
        /// one. Expressions is keyed by provider key, so a session adds at most one.
        /// </summary>
        private static OperatorAvailability GetOperatorAvailability(string operatorProviderKey, ChatProfile chatProfile)
        {
            if ((GetUserByUserProviderKey(operatorProviderKey) is ChatOperatorUser opUser) && opUser.CanReceiveNewGuests &&
                opUser.Visibility == ChatUserVisibility.VisibleToEverybody)
            {
               var acceptedSessionsCount = chatProfile.MaxChatsPerOperator != null ? opUser.GetAllUserSessions().Where(
                        us => (us.Session as ChatGuestSession)?.GuestChatProfileKey == chatProfile.Key)
                        .SelectMany(us => ((ChatGuestSession)us.Session).Expressions)
                        .Count(e => e.Key == operatorProviderKey && e.Value.Attitude == true) : 0;

                return new OperatorAvailability
                {
                    CanReceiveNewGuests = true,
                    AcceptedSessionsCount = acceptedSessionsCount
                };   
            }
            else
            {
                return new OperatorAvailability
                {
                    CanReceiveNewGuests = false,
                    AcceptedSessionsCount = 0
                };  
            }
        }

        /// <summary>
        /// Reports whether a profile can take new guests and, when it caps chats per operator, the
        /// guest's place in the queue. The profile comes from the argument or from the guest
        /// session. A mismatch, a missing profile or time outside the calendar's working hours
        /// gives default. Example: cap 2 with 3 available operators gives capacity 6, and 5
        /// accepted plus 3 waiting ahead gives 5 + 3 - 6 = 2 queued.
        /// </summary>
        public static ChatProfileOperatorsAvailability GetChatProfileOperatorsAvailability(string sessionId, DateTime utcDate, ChatProfile chatProfile = null)//doesn't need synchronization
        {
            // At least one of the two is needed to find a profile.
            if (sessionId == null && chatProfile == null)
                throw new ArgumentNullException("SessionId and chatProfile are null.");

            ChatSession session = null;
            if(sessionId != null)
            {
                // A guest session found here also fixes the profile. A non-guest or unknown id
                // falls back to the given profile, if any.
                if (_sessions.TryGetValue(sessionId, out session) && session is ChatGuestSession guestSession)
                {
                    if (chatProfile != null)
                    {
                        if (chatProfile.Key != guestSession.GuestChatProfileKey)
                            return default;
                    }
                    else
                        chatProfile = _chatService.Get(guestSession.GuestChatProfileKey);
                }
                else if(chatProfile == null)
                    return default;
            }

            // Without a calendar the profile counts as always working.
            if (chatProfile.CalendarId != null && !_calendarService.IsWorkingTime(utcDate, (int)chatProfile.CalendarId))//not working time of calendar
            {
                return default;
            }

            // Deferred query: Any, Sum and Count below each enumerate it again, calling
            // GetOperatorAvailability again for every operator key.
            var operatorAvailabilities = _chatService.GetAllOperatorsProviderKeysForChatProfile(chatProfile.Key)
                .Select(k => GetOperatorAvailability(k, chatProfile));

            var canReceiveNewGuests = operatorAvailabilities.Any(oa => oa.CanReceiveNewGuests);

            // -1 stays when nobody can receive guests or there is no cap, and it is reported as
            // null.
            int queuedSessionsCount = -1;

            //Counting queued sessions regarding the ones from guests
            if (canReceiveNewGuests)
            {
                if (chatProfile.MaxChatsPerOperator != null)
                {
                    // Without a session id every waiting session of the profile counts. With one,
                    // only sessions whose waiting message is older than this guest's count.
                    var myRealWaitingMessage = sessionId != null ? (session as ChatGuestSession)?.WaitingMessage : null;
                    var totalAcceptedSessions = operatorAvailabilities.Sum(oa => oa.AcceptedSessionsCount);
                    var waitingQueueCount = Sessions.OfType<ChatGuestSession>().Where(s =>
                        s.WaitingMessage != null && (myRealWaitingMessage == null || s.WaitingMessage.Date < myRealWaitingMessage.Date) &&
                        s.GuestChatProfileKey == chatProfile.Key).Count();

                    var availableOperatorsCount = operatorAvailabilities.Where(oa => oa.CanReceiveNewGuests).Count();

                    var totalChatsGotten = (int)chatProfile.MaxChatsPerOperator * availableOperatorsCount;

                    // Accepted chats plus waiting chats minus total capacity. A negative result
                    // means free slots remain and is reported as null.
                    queuedSessionsCount = totalAcceptedSessions + waitingQueueCount - totalChatsGotten;
                }
            }

            return new ChatProfileOperatorsAvailability
            {
                CanReceiveNewGuests = canReceiveNewGuests,
                QueuedSessionsCount = queuedSessionsCount < 0 ? null : (int?)queuedSessionsCount
            };
        }

        /// <summary>
        /// Loads the profile by key, then defers to the main overload.
        /// </summary>
        public static ChatProfileOperatorsAvailability GetChatProfileOperatorsAvailability(string sessionId, Guid chatProfileKey, DateTime utcDate)//doesn't need synchronization
        {
            return GetChatProfileOperatorsAvailability(sessionId, utcDate, _chatService.Get(chatProfileKey));
        }

        /// <summary>
        /// An operator refuses a guest session. An operator who has already refused is skipped. A
        /// Refuse event naming the offeror of any pending offer is recorded when the result's
        /// attitude is not false or clearOffer is set, and it is persisted synchronously. The
        /// session is then disposed if that leaves it empty.
        /// </summary>
        public static void RefuseSession(string refuserProviderKey, string sessionId, bool clearOffer)
        {
            lock (_lockObject)
            {
                var refuser = GetUserByUserProviderKey(refuserProviderKey) as ChatOperatorUser;
                var session = GetSessionBySessionId(sessionId) as ChatGuestSession;

                if (refuser != null && session != null)
                {
                    if (!session.Expressions.ContainsKey(refuserProviderKey) || session.Expressions[refuserProviderKey].Attitude != false)
                    {
                        var attitudeDT = DateTime.UtcNow;
                        var res = session.SetAttitude(refuser, false, attitudeDT, clearOffer);

                        var invitedUser = res.Offer != null ? MembershipR.GetUserByUserProviderKey(res.Offer.OfferorProviderKey) : null;

                        if (res.Attitude != false || clearOffer)
                        {
                            var message = new ChatEventMessage(null, attitudeDT, refuserProviderKey, refuser.FullName, sessionId,
                                ChatMessageType.Refuse,
                                    invitedUser?.UserProviderKey, invitedUser?.FullName);
                            session.AddMessage(message);
                            ChatUtils.AddMessageToDatabase(message, _chatService, false);
                        }

                        DisposeSessionAndItsUserSessionsIfNeeded(session);
                    }
                }
            }
        }

        /// <summary>
        /// An operator accepts a guest session. An operator who has already accepted is skipped.
        /// The event is Join without an offer, or Add or PassOn according to the offer type, and it
        /// names the offeror. The operator joins the session, and the event and the session's
        /// operator are persisted in the background.
        /// </summary>
        public static void AcceptSession(string acceptorProviderKey, string sessionId, bool clearOffer)
        {
            ChatOperatorUser user;
            ChatEventMessage message;
            DateTime attitudeTime;
            lock (_lockObject)
            {
                user = GetUserByUserProviderKey(acceptorProviderKey) as ChatOperatorUser;
                var session = GetSessionBySessionId(sessionId) as ChatGuestSession;

                if (user != null && session != null)
                {
                    if (!session.Expressions.ContainsKey(acceptorProviderKey) || session.Expressions[acceptorProviderKey].Attitude != true)
                    {
                        attitudeTime = DateTime.UtcNow;
                        var res = session.SetAttitude(user, true, attitudeTime, clearOffer);

                        var invitedUser = res.Offer != null ? MembershipR.GetUserByUserProviderKey(res.Offer.OfferorProviderKey) : null;

                        message = new ChatEventMessage(null, attitudeTime, acceptorProviderKey, user.FullName, sessionId,
                            res.Offer == null ? ChatMessageType.Join :
                                (res.Offer.Type == ChatSessionOfferType.Add ? ChatMessageType.Add : ChatMessageType.PassOn),
                            invitedUser?.UserProviderKey, invitedUser?.FullName);
                        session.AddMessage(message);

                        AddUserSession(user, session);

                        Task.Run(() =>
                        {
                            try
                            {
                                ChatUtils.AddMessageToDatabase(message, _chatService, false);
                                _chatService.SetOperatorOfSession(acceptorProviderKey, user.FullName, attitudeTime, sessionId);
                            }
                            finally
                            {
                                DbContextManager.RemoveCurrentThreadDbContext();
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only the session's own guest can withdraw the waiting message.
        /// GetChatProfileOperatorsAvailability does not count a session without a waiting message
        /// in the queue.
        /// </summary>
        public static void LeaveSession(string guestProviderKey, string sessionId)
        {
            lock (_lockObject)
            {
                if (GetSessionBySessionId(sessionId) is ChatGuestSession guestSession && guestSession.GuestProviderKey == guestProviderKey)
                {
                    guestSession.RevokeWaitingMessage();
                }
            }
        }

        /// <summary>
        /// Only the session's own guest can reset the waiting message, and the current time is
        /// passed to ResetWaitingMessage.
        /// </summary>
        public static void ReenterSession(string guestProviderKey, string sessionId)
        {
            lock (_lockObject)
            {
                if (GetSessionBySessionId(sessionId) is ChatGuestSession guestSession && guestSession.GuestProviderKey == guestProviderKey)
                {
                    guestSession.ResetWaitingMessage(DateTime.UtcNow);
                }
            }
        }

        /// <summary>
        /// Records how far a user has read. The user is looked up without the lock and the spot is
        /// set under it. An operator-side reader in a Facebook session also triggers Messenger's
        /// mark-seen, whose task is not awaited. Messenger spots are persisted in the background.
        /// When the user has no user session for the id, none of these steps runs.
        /// </summary>
        public static void SpotUserSession(string userProviderKey, string sessionId, int spotMessageId)
        {
            var user = GetUserByUserProviderKey(userProviderKey);
            if (user == null)
                return;

            var spotTimestamp = DateTime.UtcNow;
            var userSession = user.GetUserSession(sessionId);
            lock (_lockObject)
            {
                SpotUserSession(userSession, spotTimestamp, spotMessageId);
            }

            if (userSession?.Session is ChatFacebookSession fbSession && userProviderKey != fbSession.GuestProviderKey)
            {
                var page = GetFacebookPage(fbSession.PageId);
                new GraphAPI().MarkSeen(sessionId, page.AccessToken).ConfigureAwait(false);
            }

            if (userSession is ChatMessengerUserSession)
            {
                Task.Run(() =>
                {
                    try
                    {
                        _chatService.SpotMessengerUserSession(userProviderKey, sessionId, spotTimestamp, spotMessageId);
                    }
                    finally
                    {
                        DbContextManager.RemoveCurrentThreadDbContext();
                    }
                });
            }
        }

        /// <summary>
        /// A missing user session is skipped.
        /// </summary>
        private static void SpotUserSession(ChatUserSession userSession, DateTime spotTimestamp, int spotMessageId)
        {
            if (userSession != null)
                userSession.Spot(spotTimestamp, spotMessageId);
        }
    }
}
