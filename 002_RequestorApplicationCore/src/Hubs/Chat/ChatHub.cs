/*
 * Keeps SignalR clients in step with the in-memory chat state held by ChatMemoryStorage. Hub
 * methods change that state between StartObserving and StopObserving. While they run, change
 * events from ChangableObjectFactories collect the changed objects in a shared set under
 * observerLock. When the observer count falls back to zero, or a pending batch has waited more
 * than a second, StopObserving pushes the batch out as per-session user-session lists, per-user
 * summaries and operator-availability updates. Disconnections are queued and applied by a
 * 15-second timer once they are at least one interval old, and a one-minute timer pushes
 * availability for calendar-bound chat profiles whose working-time state changed. All of this
 * state is static, so every hub call, both timers and the event handlers share one batch, one
 * queue and one calendar cache.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;
using System.Linq.Dynamic;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Timers;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using ChatConnection = Requestor.Domain.Model.Chat.ChatConnection;
using ChatForm = Requestor.Domain.Model.Chat.ChatForm;
using ChatGuestSession = Requestor.Domain.Model.Chat.ChatGuestSession;
using ChatSession = Requestor.Domain.Model.Chat.ChatSession;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
namespace Requestor.Application.Core.Hubs.Chat
{
    /// <summary>
    /// SignalR builds a new hub instance for each call, so instance members only read the caller's
    /// Context and Clients; anything that must outlive a call is kept in static fields.
    /// </summary>
    [ChatHubAuthorize]
    public class ChatHub : BaseHub
    {
        /// <summary>
        /// Resolved once in the static constructor and used for database lookups of chat profiles
        /// and of the operators assigned to them.
        /// </summary>
        private static readonly IChatService chatService;
        private static readonly ICalendarService calendarService;

        /// <summary>
        /// Hub-context client proxy, used by the timer callbacks and event handlers, which run
        /// outside any hub call and have no Clients of their own.
        /// </summary>
        private static readonly IHubConnectionContext<dynamic> clients;

        /// <summary>
        /// Pending batch of changed objects filled by ObjectChanged and drained by StopObserving.
        /// Guarded by observerLock. Being a set, an object reported several times within one batch
        /// is held and emitted once, by its own equality.
        /// </summary>
        private static readonly ISet<IChangeable> changeableObjectsSet;
        /// <summary>
        /// Hash codes of batched objects that were reported as new instances; the emitters flag a
        /// user session as new when its GetHashCode is in this set.
        /// </summary>
        private static readonly ISet<int> newInstancesHashes;
        /// <summary>
        /// Count of StartObserving calls not yet matched by StopObserving; nested or concurrent
        /// operations delay emitting until it is back to zero.
        /// </summary>
        private static int observersCounter;
        /// <summary>
        /// Time at which a StopObserving first left the batch pending because other observers were
        /// still open; null when nothing is waiting. Once it is more than a second old, the next
        /// StopObserving emits even if observers remain.
        /// </summary>
        private static DateTime? emittingEliminationDate;
        private static readonly object observerLock;
        /// <summary>
        /// Wait in milliseconds for observerLock; if the lock is not obtained in that time, the
        /// pending batch and counter are discarded through ResetChatHub.
        /// </summary>
        private const int observerLockTimeout = 10000;

        private static readonly object disconnectCallbackLock;
        /// <summary>
        /// Disconnections queued by OnDisconnected in arrival order, each stamped with its time, so
        /// DisconnectCallback can stop at the first entry that is still too young.
        /// </summary>
        private static readonly ConcurrentQueue<Disconnection> disconnects;
        private const int _disconnectInterval = 15000;
        /// <summary>
        /// Thread-pool timer whose first tick and every later tick come _disconnectInterval ms
        /// apart.
        /// </summary>
        private static readonly System.Threading.Timer disconnectTimer;

        private static readonly object calendarsCheckCallbackLock;
        /// <summary>
        /// Last working-time result per chat profile key. A missing key means the profile has not
        /// been checked yet, which counts as a change.
        /// </summary>
        private static readonly IDictionary<Guid, bool> latestCalendarsChecks;
        private const int calendarsCheckPeriod = 60000;//ms
        /// <summary>
        /// Raises Elapsed every calendarsCheckPeriod ms on a thread-pool thread.
        /// </summary>
        private static readonly System.Timers.Timer calendarsCheckTimer;

        #region Static constructor

        /// <summary>
        /// Runs once, before the first use of ChatHub. All shared collections and locks are created
        /// before the event subscriptions and timer starts, so no handler or callback can see them
        /// null. The timers then keep running for the life of the process.
        /// </summary>
        static ChatHub()
        {
            chatService = IoCWorker.Resolve<IChatService>();
            calendarService = IoCWorker.Resolve<ICalendarService>();

            // GetHubContext gives a client proxy that can be used without a hub instance.
            clients = GlobalHost.ConnectionManager.GetHubContext<ChatHub>().Clients;

            changeableObjectsSet = new HashSet<IChangeable>();
            newInstancesHashes = new HashSet<int>();
            observersCounter = 0;
            emittingEliminationDate = null;
            observerLock = new object();

            disconnectCallbackLock = new object();
            disconnects = new ConcurrentQueue<Disconnection>();
            disconnectTimer = new System.Threading.Timer(DisconnectCallback, null, _disconnectInterval, _disconnectInterval);

            calendarsCheckCallbackLock = new object();
            latestCalendarsChecks = new Dictionary<Guid, bool>();
            calendarsCheckTimer = new System.Timers.Timer(calendarsCheckPeriod);

            // Both change events go to the same handler, so a change to IsActive is batched like
            // any other change.
            ChangableObjectFactories.ObjectChanged += ObjectChanged;
            ChangableObjectFactories.ObjectIsActiveChanged += ObjectChanged;
            // Added messages do not join the batch; ChatMessageAddedAsync sends each one as soon
            // as it is raised.
            ChangableObjectFactories.MessageAdded += ChatMessageAddedAsync;

            calendarsCheckTimer.Elapsed += CalendarsCheckCallbackAsync;
            calendarsCheckTimer.Start();
        }

        /// <summary>
        /// Removes connections that have been disconnected for at least one interval and tells the
        /// other side of any call that was running on them. TryEnter with no timeout makes a tick
        /// that overlaps a running one skip its work instead of waiting behind it.
        /// </summary>
        private static void DisconnectCallback(object state)
        {
            if (Monitor.TryEnter(disconnectCallbackLock))
            {
                try
                {
                    // Cut-off for processing. A tick at t=30 s handles entries stamped before t=15
                    // s, while an entry stamped at t=20 s waits for the t=45 s tick, so a
                    // connection is removed 15 to 30 s after it dropped.
                    var timespan = DateTime.UtcNow.AddMilliseconds(-_disconnectInterval);
                    // Opens one observer for the whole drain, so every change caused by the
                    // removals is emitted together by the StopObserving in the finally, using the
                    // static clients and no caller context.
                    StartObserving();

                    // The loop ends at the first entry newer than the cut-off, leaving it and
                    // everything queued after it for a later tick.
                    while (disconnects.Count > 0 && disconnects.TryPeek(out var disconnection) && disconnection.timestamp < timespan)
                    {
                        // Entries are only dequeued here, under disconnectCallbackLock, so the
                        // entry just peeked is expected to be the one removed. If it is not, the
                        // throw ends this tick's drain, and the finally still closes the observer
                        // and releases the lock.
                        if (!disconnects.TryDequeue(out disconnection)) throw new Exception("Disconnections mismatch.");
                        // The value returned by RemoveConnection is passed as the target
                        // connection id of the finish message, and the removed connection's
                        // SessionId names the session; a null return sends nothing.
                        var sessionId = ChatMemoryStorage.RemoveConnection(disconnection.connection, disconnection.deliberately);
                        if (sessionId != null) EmitFinishMessage(disconnection.connection.SessionId, sessionId, clients);
                    }
                }
                finally
                {
                    // Closes the observer before releasing the lock, so the batch of removals is
                    // emitted while the next tick is still kept out.
                    StopObserving();
                    Monitor.Exit(disconnectCallbackLock);
                }
            }
            else
            {
                // Another tick still holds the lock, so this one only logs and returns.
                Logs.AddDebugLog("DA");
            }
        }

        /// <summary>
        /// Loads every chat profile that has a calendar, keeps those whose working-time state
        /// differs from the previous tick, and pushes operator availability for them. Each stage
        /// catches and logs its own error. A failed load leaves the array null, so nothing is
        /// emitted on that tick.
        /// </summary>
        private static async void CalendarsCheckCallbackAsync(object sender, ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(calendarsCheckCallbackLock))
            {
                try
                {
                    // One timestamp for the whole tick, so every profile is judged at the same
                    // instant.
                    var currentTime = DateTime.UtcNow;
                    ChatProfile[] calendarChatProfiles = null;
                    try
                    {
                        // Include loads each profile's Calendar and CalendarWeekDays in the same
                        // query, and ToArray runs the query inside this try so database errors are
                        // logged here.
                        calendarChatProfiles = chatService.GetAllAsQueryable()
                            .Where(chp => chp.CalendarId != null)
                            .Include(chp => chp.Calendar.CalendarWeekDays)
                            .ToArray();
                    }
                    catch (Exception ex)
                    {
                        Logs.AddErrorLog("calendarChatProfiles1: " + ex);
                    }

                    try
                    {
                        // The filter has a side effect: it updates latestCalendarsChecks for each
                        // changed profile. ToArray forces it to run inside this try. If it throws,
                        // the assignment is skipped and the unfiltered array from the load is the
                        // one emitted below.
                        if (calendarChatProfiles != null)
                            calendarChatProfiles = calendarChatProfiles
                                .Where(chp => IsCalendarWorkingStatusOfChatProfileChanged(chp, currentTime))
                                .ToArray();
                    }
                    catch (Exception ex)
                    {
                        Logs.AddErrorLog("calendarChatProfiles2: " + ex);
                    }

                    // Blocks the timer thread until every availability message has been sent, so
                    // the lock is held for the whole emission and the next tick cannot overlap it.
                    if (calendarChatProfiles != null) EmitChatProfileOperatorsAvailability(calendarChatProfiles, clients).GetAwaiter().GetResult();
                }
                finally
                {
                    // Removing the current thread's DbContext sits in the finally, so it also runs
                    // when a stage threw.
                    DbContextManager.RemoveCurrentThreadDbContext();
                    Monitor.Exit(calendarsCheckCallbackLock);
                }
            }
            else
            {
                Logs.AddDebugLog("CA");
            }
        }

        /// <summary>
        /// Returns true, and stores the new value, when the profile has not been checked before or
        /// its IsWorkingTime result differs from the stored one. Example: an unseen profile checked
        /// at 08:59 while closed returns true and stores false; at 09:00, when open, it returns
        /// true and stores true; at 09:01 it returns false.
        /// </summary>
        internal static bool IsCalendarWorkingStatusOfChatProfileChanged(ChatProfile calendarChatProfile, DateTime utcDate)
        {
            var isWorkingTime = calendarService.IsWorkingTime(utcDate, calendarChatProfile.Calendar);
            if (!latestCalendarsChecks.TryGetValue(calendarChatProfile.Key, out var latestIsWorkingTime) || latestIsWorkingTime != isWorkingTime)
            {
                latestCalendarsChecks[calendarChatProfile.Key] = isWorkingTime;
                return true;
            }
            return false;
        }

        #endregion


        #region observing

        /// <summary>
        /// Must be paired with a StopObserving in a finally, as every caller in this hub does. If
        /// the lock cannot be taken within the timeout, the batch is reset and the counter is not
        /// raised, so the matching StopObserving drops it to -1, clamps it to 0 and returns without
        /// emitting.
        /// </summary>
        public static void StartObserving()
        {
            if (Monitor.TryEnter(observerLock, observerLockTimeout))
            {
                try
                {
                    observersCounter++;
                }
                finally
                {
                    Monitor.Exit(observerLock);
                }
            }
            else
            {
                ResetChatHub();
            }
        }

        /// <summary>
        /// Ends one observer and decides whether to emit. It emits when this was the last open
        /// observer or the pending batch has waited more than a second; otherwise it records when
        /// the waiting began. clients and callerContext default to the static proxy and no caller.
        /// </summary>
        public static void StopObserving(IHubConnectionContext<dynamic> clients = null, HubCallerContext callerContext = null)
        {
            if (Monitor.TryEnter(observerLock, observerLockTimeout))
            {
                try
                {
                    observersCounter--;
                    // A stop with no matching start, for example after ResetChatHub, is clamped to
                    // zero and emits nothing.
                    if (observersCounter < 0)
                    {
                        observersCounter = 0;
                        return;
                    }

                    // Example: a stop at t=0 with another observer still open sets
                    // emittingEliminationDate; a later stop at t=1.5 s, with observers still open,
                    // finds it more than a second old and emits anyway.
                    var timeout = emittingEliminationDate.HasValue && emittingEliminationDate.Value.AddSeconds(1) < DateTime.UtcNow;
                    if (timeout)
                    {
                        Logs.AddDebugLog("EEC: true");
                    }

                    if (observersCounter == 0 || timeout)
                    {
                        if (changeableObjectsSet.Any())
                        {
                            // The batch is copied with ToArray and the hashes into a new HashSet,
                            // and the originals are cleared on the next lines. The returned Task
                            // is not awaited, so the emitter must not share the live collections.
                            // The hashes are passed as null when there are none.
                            EmitChangeableObjectsSet(clients ?? ChatHub.clients, callerContext, changeableObjectsSet.ToArray(), newInstancesHashes.Any() ? new HashSet<int>(newInstancesHashes) : null);
                            changeableObjectsSet.Clear();
                            newInstancesHashes.Clear();
                        }

                        // Cleared after any emit decision, even when the set was empty, so the
                        // one-second window starts again with the next deferral.
                        emittingEliminationDate = null;
                    }
                    else
                    {
                        // Only the first deferral sets the date, so the one-second window counts
                        // from the oldest pending deferral, not the latest.
                        if (!emittingEliminationDate.HasValue)
                        {
                            emittingEliminationDate = DateTime.UtcNow;
                        }
                    }

                }
                finally
                {
                    Monitor.Exit(observerLock);
                }
            }
            else
            {
                ResetChatHub();
            }
        }

        /// <summary>
        /// The connection is registered before the base handler runs.
        /// </summary>
        public override Task OnConnected()
        {
            ProcessActiveConnection();
            return base.OnConnected();
        }

        /// <summary>
        /// Nothing is stored when CreateConnectionFromContext returns null because the user key,
        /// session id or connection id is missing. The registration runs inside an observer, so the
        /// resulting changes are emitted when it closes.
        /// </summary>
        private void ProcessActiveConnection()
        {
            var connection = CreateConnectionFromContext(true);

            if (connection != null)
            {
                var chatUserInfo = GetChatUserInfo();
                try
                {
                    StartObserving();
                    ChatMemoryStorage.AddConnection(connection, chatUserInfo);
                }
                finally
                {
                    // Passes this call's Clients and Context, so the batch is emitted through the
                    // caller's connection context.
                    StopObserving(Clients, Context);
                }
            }
        }

        /// <summary>
        /// Does not remove the connection at once; DisconnectCallback applies it later. stopCalled
        /// is stored as deliberately, and ballast records whether the query string carries a
        /// ballast value.
        /// </summary>
        public override Task OnDisconnected(bool stopCalled)
        {
            var connection = CreateConnectionFromContext(false);

            if (connection != null)
            {
                disconnects.Enqueue(new Disconnection { connection = connection, deliberately = stopCalled, timestamp = DateTime.UtcNow, ballast = Context.QueryString["ballast"] != null });
            }

            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// Returns null if the user key, session id or connection id is missing. When connecting,
        /// the type is chosen from the query data: a chat profile key without initial session ids
        /// gives a hosted guest connection, initial session ids without a profile key give an
        /// internal guest connection, and both or neither give an authenticated connection. When
        /// disconnecting, only the connection id, user key and session id are carried.
        /// </summary>
        private ChatConnection CreateConnectionFromContext(bool connecting)
        {
            var userProviderKey = GetChatUserProviderKey();
            var sessionId = ChatHubUtils.GetSessionId(Context);

            if (userProviderKey == null || sessionId == null || Context.ConnectionId == null) return null;

            if (connecting)
            {
                var chatProfileKey = ChatHubUtils.GetChatProfileKey(Context);
                var secured = ChatHubUtils.GetSecuredConnection(Context);
                var language = ChatHubUtils.GetLanguage(Context);
                var hostUrl = ChatHubUtils.GetHostUrl(Context);
                var hostDocumentTitle = ChatHubUtils.GetHostDocumentTitle(Context);
                var geo = ChatHubUtils.GetGeo(Context);
                var clientMessagesScaffolds = ChatHubUtils.GetClientMessagesScaffolds(Context);
                var clientTimeDiff = ChatHubUtils.GetClientTimeDiff(Context);
                var isMicrophoneAvailable = ChatHubUtils.GetIsMicrophoneAvailable(Context);
                var isCameraAvailable = ChatHubUtils.GetIsCameraAvailable(Context);
                var userAgent = ChatHubUtils.GetUserAgent(Context);
                var initialSessionIds = ChatHubUtils.GetInitialSessionIds(Context);

                // Example: a page that sends a chat profile key and no initial session ids gets a
                // ChatGuestHostedConnection, even if the user is signed in.
                if (chatProfileKey != null && initialSessionIds == null)
                {
                    return new ChatGuestHostedConnection(Context.ConnectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, secured, userAgent, language, geo, hostUrl, hostDocumentTitle, chatProfileKey.Value, clientMessagesScaffolds, clientTimeDiff);
                }
                else if (initialSessionIds != null && chatProfileKey == null)
                {
                    return new ChatGuestInternalConnection(Context.ConnectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, secured, userAgent, language, geo, hostUrl, hostDocumentTitle, initialSessionIds, clientTimeDiff);
                }
                else
                {
                    return new ChatAuthenticatedConnection(Context.ConnectionId, userProviderKey, sessionId, isMicrophoneAvailable, isCameraAvailable, secured, userAgent);
                }
            }
            else
            {
                return new ChatAuthenticatedConnection(Context.ConnectionId, userProviderKey, sessionId);
            }
        }

        /// <summary>
        /// preferContextUser is false when the query value is missing or not a boolean. When it is
        /// true and a chat profile key is present, the guest identity wins over any signed-in user.
        /// Otherwise a signed-in user gives authenticated info and anyone else gives guest info.
        /// The result is null when no guest provider key is found.
        /// </summary>
        private IChatUserInfo GetChatUserInfo()
        {
            bool.TryParse(Context.QueryString["preferContextUser"], out var preferContextUser);

            string userProviderKey = null;

            if (preferContextUser)
            {
                if (ChatHubUtils.GetChatProfileKey(Context) != null)
                {
                    userProviderKey = ChatHubUtils.GetGuestProviderKey(Context);
                    if (userProviderKey == null) return null;
                    return new ChatGuestUserInfo(userProviderKey);
                }
            }

            var user = GetUser();
            if (user != null) return new ChatAuthenticatedUserInfo(user.UserProviderKey, user.FullName, user.Color, user.Initials, user.IsOperator);

            userProviderKey = ChatHubUtils.GetGuestProviderKey(Context);
            if (userProviderKey == null) return null;
            return new ChatGuestUserInfo(userProviderKey);
        }

        /// <summary>
        /// Uses the same order of precedence as GetChatUserInfo but returns only the key. The two
        /// must stay in step, or a connection and its user info would name different users.
        /// </summary>
        private string GetChatUserProviderKey()
        {
            bool.TryParse(Context.QueryString["preferContextUser"], out var preferContextUser);
            if (preferContextUser)
            {
                if (ChatHubUtils.GetChatProfileKey(Context) != null) return ChatHubUtils.GetGuestProviderKey(Context);
            }

            var user = GetUser();
            if (user != null) return user.UserProviderKey;
            else return ChatHubUtils.GetGuestProviderKey(Context);
        }

        #endregion


        #region object state operations

        /// <summary>
        /// Checks the object before taking the lock to skip objects that are never emitted, then
        /// checks again inside the lock before adding. If the lock times out, the whole pending
        /// batch is dropped through ResetChatHub.
        /// </summary>
        private static void ObjectChanged(object sender, ChangableObjectFactories.ChangeableObjectEventArgs e)
        {
            if (CanEmitChangeableObject(e.ChangeableObject))
            {
                if (Monitor.TryEnter(observerLock, observerLockTimeout))
                {
                    try
                    {
                        if (CanEmitChangeableObject(e.ChangeableObject))
                        {
                            changeableObjectsSet.Add(e.ChangeableObject);
                            if (e.NewInstance)
                            {
                                // The hash is recorded so the emitters can later match this
                                // instance by its GetHashCode and flag it as new.
                                newInstancesHashes.Add(e.ChangeableObject.GetHashCode());
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(observerLock);
                    }
                }
                else
                {
                    ResetChatHub();
                }
            }
        }

        /// <summary>
        /// Drops all pending changes and the deferral date and zeroes the counter. The later stops
        /// of observers that were open at the time then clamp at zero and emit nothing.
        /// </summary>
        private static void ResetChatHub()
        {
            Logs.AddDebugLog("Reseting ChatHub");
            changeableObjectsSet.Clear();
            newInstancesHashes.Clear();
            observersCounter = 0;
            emittingEliminationDate = null;
        }

        /// <summary>
        /// Sends a new message at once, bypassing the batch, to every connection that
        /// GetConnections(string.Empty) returns for each user in the session, plus the session's
        /// own connections. For OperatorMessageReceivedAck messages, the author's connections are
        /// left out on both lists. Nothing is sent when the message's session is not found.
        /// </summary>
        private static async Task ChatMessageAddedAsync(object sender, ChatMessageEventArgs e)
        {
            ChatSession session;
            if ((session = ChatMemoryStorage.GetSessionBySessionId(e.ChatMessage?.SessionId)) != null)
            {
                var connectionIds = new List<string>();

                var recipientUserSessions = session.GetAllUserSessions();
                if (e.ChatMessage.Type == ChatMessageType.OperatorMessageReceivedAck) recipientUserSessions = recipientUserSessions.Where(us => us.User.UserProviderKey != e.ChatMessage.UserProviderKey);
                foreach (var connection in recipientUserSessions.Select(us => ((ChatUser)us.User).GetConnections(string.Empty)))
                {
                    connectionIds.AddRange(connection.Select(c => c.ConnectionId));
                }

                var sessionConnections = session.GetConnections(null);
                if (e.ChatMessage.Type == ChatMessageType.OperatorMessageReceivedAck) sessionConnections = sessionConnections.Where(c => c.UserProviderKey != e.ChatMessage.UserProviderKey);
                connectionIds.AddRange(sessionConnections.Select(c => c.ConnectionId));
                var chatMessage = e.ChatMessage;

                await clients.Clients(connectionIds).addMessage(ChatHubMessage.ChatHubMessageFactory(chatMessage)).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Resolves the session id of a user session or session, or null for any other object, and
        /// refuses only when the result equals string.Empty. Example: a ChatUser gives null and
        /// passes, while a ChatSession whose SessionId is string.Empty is refused.
        /// </summary>
        private static bool CanEmitChangeableObject(IChangeable changeable) => ((changeable is ChatUserSession userSession ? userSession.Session.SessionId : changeable is ChatSession session ? session.SessionId : null) != string.Empty);

        #endregion


        #region opinions

        /// <summary>
        /// Returns without effect unless the caller's own user has a user session for sessionId.
        /// </summary>
        public void TerminateSession(string sessionId)
        {
            if (ChatMemoryStorage.GetUserByUserProviderKey(GetChatUserProviderKey())?.GetUserSession(sessionId) == null) return;
            try
            {
                StartObserving();
                ChatMemoryStorage.TerminateSession(sessionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }

        }

        /// <summary>
        /// The membership check is made on the caller, not on the userProviderKey being added.
        /// </summary>
        public void AddUserSession(string userProviderKey, string sessionId)
        {
            if (ChatMemoryStorage.GetUserByUserProviderKey(GetChatUserProviderKey())?.GetUserSession(sessionId) == null) return;
            try
            {
                StartObserving();
                ChatMemoryStorage.AddUserSession(userProviderKey, sessionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Only authenticated callers can start a call; the caller's connection id is passed so
        /// storage knows which connection is calling.
        /// </summary>
        public void CallSession(string sessionId)
        {
            var chatHubUser = GetChatUserInfo();
            if (chatHubUser != null && chatHubUser.Authenticated)
            {
                try
                {
                    StartObserving();
                    ChatMemoryStorage.CallSession(chatHubUser.UserProviderKey, sessionId, Context.ConnectionId);
                }
                finally
                {
                    StopObserving(Clients, Context);
                }
            }
        }

        /// <summary>
        /// Storage records the caller's connection as the one picking up and returns the other
        /// side's connection id, which then receives the SDP offer; a null id sends nothing.
        /// </summary>
        public void PickUpAndOfferRemoteCall(object sdpOffer, string sessionId)
        {
            try
            {
                StartObserving();
                var connectionId = ChatMemoryStorage.PickUpAndSetCallingConnection(GetChatUserProviderKey(), sessionId, Context.ConnectionId);
                EmitCommonMessage(sessionId, connectionId, sdpOffer, Clients);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Relays a call message to the opposite calling connection without opening an observer; a
        /// null id sends nothing.
        /// </summary>
        public void SendCommonMessage(object sdpMessage, string sessionId)
        {
            var connectionId = ChatMemoryStorage.GetOppositeCallingConnectionId(sessionId, Context.ConnectionId);
            EmitCommonMessage(sessionId, connectionId, sdpMessage, Clients);
        }

        /// <summary>
        /// The finish message goes to the connection id that HangUp returns.
        /// </summary>
        public void HangUpAndFinishRemoteCall(string sessionId)
        {
            try
            {
                StartObserving();
                var connectionId = ChatMemoryStorage.HangUp(GetChatUserProviderKey(), sessionId);
                EmitFinishMessage(sessionId, connectionId, Clients);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Needs an authenticated caller and an existing opposite user. The cast relies on
        /// Authenticated being true only for ChatAuthenticatedUserInfo, the only authenticated type
        /// GetChatUserInfo returns.
        /// </summary>
        public void CreateMessengerUserSessionsIfNeeded(string oppositeUserProviderKey)
        {
            var chatHubUserInfo = GetChatUserInfo();
            if (chatHubUserInfo != null && chatHubUserInfo.Authenticated)
            {
                var chatHubAuthenticatedUserInfo = (ChatAuthenticatedUserInfo)chatHubUserInfo;
                var oppositeUser = MembershipR.GetUserByUserProviderKey(oppositeUserProviderKey, false);
                if (oppositeUser != null)
                {
                    var chatHubOppositeUserInfo = new ChatAuthenticatedUserInfo(oppositeUser.UserProviderKey, oppositeUser.FullName, oppositeUser.Color, oppositeUser.Initials, oppositeUser.IsOperator);
                    try
                    {
                        StartObserving();
                        ChatMemoryStorage.CreateMessengerUserSessionsIfNeeded(chatHubAuthenticatedUserInfo, chatHubOppositeUserInfo);
                    }
                    finally
                    {
                        StopObserving(Clients, Context);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the storage change inside an observer so the result is emitted with the batch.
        /// </summary>
        public void StopSighting(string sessionId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.StopSighting(GetChatUserProviderKey(), sessionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        #region guest actions

        /// <summary>
        /// Static so it can be called outside a hub call; it sends stopConnection to each guest
        /// connection of the given chat profile.
        /// </summary>
        public static void EmitGuestConnectionsOfChatProfileStops(Guid chatProfileKey)
        {
            foreach (var connectionId in ChatMemoryStorage.GetGuestConnectionsOfChatProfile(chatProfileKey))
            {
                clients.Client(connectionId).stopConnection();
            }
        }

        /// <summary>
        /// The scaffolds are parsed from JSON only when given. An initial text message is built
        /// only for non-empty text, stamped with the current UTC time and the guest's identity.
        /// </summary>
        public void CreateGuestUserSessionIfNeeded(string sessionId, Guid chatProfileKey, string clientMessagesScaffoldsStr, string initialMessageText)
        {
            var chatUserInfo = GetChatUserInfo();
            var clientMessagesScaffolds = clientMessagesScaffoldsStr != null ? ChatHubUtils.TryParseJson<IEnumerable<ClientMessageScaffold>>(clientMessagesScaffoldsStr) : null;
            try
            {
                StartObserving();
                ChatMemoryStorage.CreateGuestUserSessionIfNeeded(chatUserInfo, chatProfileKey, sessionId, clientMessagesScaffolds, Context.ConnectionId, false, string.IsNullOrEmpty(initialMessageText) ? null : new ChatTextMessage(null, initialMessageText, ChatUtils.PlainTextToHtmlMessageText(initialMessageText), DateTime.UtcNow, chatUserInfo.UserProviderKey, chatUserInfo.FullName, sessionId, ChatMessageType.Common));
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Acts only when the guest's last connection is internal and holds an initial session id
        /// for this chat profile. It then creates the guest session and has the caller accept it,
        /// and returns that session id; otherwise it returns null.
        /// </summary>
        public string CreateGuestUserSessionAndAcceptIfNeeded(string guestProviderKey, Guid chatProfileKey)
        {
            var chatUser = ChatMemoryStorage.GetUserByUserProviderKey(guestProviderKey);
            string sessionId = null;

            // The null-propagated bool? is compared with true, so any null link in the chain
            // counts as not found.
            if ((chatUser?.LastConnection as ChatGuestInternalConnection)?.InitialSessionIds?.TryGetValue(chatProfileKey, out sessionId) == true)
            {
                var chatUserInfo = new ChatGuestUserInfo(chatUser.UserProviderKey, chatUser.FullName);
                try
                {
                    StartObserving();
                    ChatMemoryStorage.CreateGuestUserSessionIfNeeded(chatUserInfo, chatProfileKey, sessionId, null, Context.ConnectionId, false, null);
                    ChatMemoryStorage.AcceptSession(GetChatUserProviderKey(), sessionId, false);
                }
                finally
                {
                    StopObserving(Clients, Context);
                }
            }

            return sessionId;
        }

        /// <summary>
        /// The caller's user key and connection id are passed so storage knows who triggered the
        /// scaffolded message.
        /// </summary>
        public void TriggerClientMessage(string sessionId, ClientMessageScaffold clientMessageScaffold)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.TriggerClientMessage(sessionId, GetChatUserProviderKey(), Context.ConnectionId, clientMessageScaffold);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Needs a signed-in user; guests return without effect.
        /// </summary>
        public void CreateTicketRelationsOfChatSessionAndRefuse(string sessionId, IEnumerable<int> ticketIds)
        {
            var user = GetUser();
            if (user != null)
            {
                try
                {
                    StartObserving();
                    ChatMemoryStorage.CreateTicketRelationsAndRefuse(user.UserProviderKey, sessionId, ticketIds);
                }
                finally
                {
                    StopObserving(Clients, Context);
                }
            }
        }

        #endregion


        /// <summary>
        /// A non-null incompleteMessageLength sends the text as an incomplete message of that
        /// length; otherwise it is added as a common message. No observer is opened here.
        /// </summary>
        public void AddMessage(string text, string sessionId, int? incompleteMessageLength)
        {
            if (incompleteMessageLength != null)
            {
                ChatMemoryStorage.AddIncompleteMessage(sessionId, GetChatUserProviderKey(), text, incompleteMessageLength.Value);
            }
            else
            {
                ChatMemoryStorage.AddCommonMessage(sessionId, GetChatUserProviderKey(), text);
            }
        }

        /// <summary>
        /// optionIndex is passed to storage together with the full options list.
        /// </summary>
        public void AddBotOptionsMessage(IEnumerable<Option<object>> options, int optionIndex, string sessionId)
        {
            ChatMemoryStorage.AddBotOptionsMessage(sessionId, GetChatUserProviderKey(), options, optionIndex);
        }

        /// <summary>
        /// Changes the session's bot mode inside an observer.
        /// </summary>
        public void SetChatBotMode(bool chatBotMode, string sessionId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetChatBotMode(chatBotMode, sessionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// The form values are stored under the caller's user key for the given session.
        /// </summary>
        public void SetFormValues(ChatForm form, string sessionId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetFormValues(form, GetChatUserProviderKey(), sessionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Uses the session id from the connection context, not a parameter, together with the
        /// caller's connection id.
        /// </summary>
        public void SetGeo(ChatGeo geo)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetGuestGeo(geo, GetChatUserProviderKey(), ChatHubUtils.GetSessionId(Context), Context.ConnectionId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// operatorProviderKey names the operator being offered; the caller's key is passed
        /// separately.
        /// </summary>
        public void SetOffer(string sessionId, string operatorProviderKey)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetOffer(sessionId, GetChatUserProviderKey(), operatorProviderKey);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Concrete IGrouping whose key and elements can be set directly, so a group can be rebuilt
        /// from projected elements. Setting Vals replaces the current contents.
        /// </summary>
        private class GroupingClass<TKey, TElement> : List<TElement>, IGrouping<TKey, TElement>
        {
            public TKey Key { get; set; }

            public IEnumerable<TElement> Vals
            {
                set
                {
                    Clear();
                    AddRange(value);
                }
            }
        }

        /// <summary>
        /// For a guest session, returns the earliest AttitudeTime among expressions whose Attitude
        /// is true, or else the waiting message's date. It returns null for other sessions or a
        /// null input. Example: true attitudes at 10:05 and 10:02 give 10:02.
        /// </summary>
        private DateTime? GetUserSessionsOrderDate(ChatUserSession guestUserSession)
        {
            var guestSession = guestUserSession?.Session as ChatGuestSession;
            if (guestSession != null)
            {
                return guestSession.Expressions.Select(e => e.Value).OrderBy(e => e.AttitudeTime).FirstOrDefault(e => e.Attitude == true)?.AttitudeTime ?? guestSession.WaitingMessage?.Date;
            }
            return null;
        }

        /// <summary>
        /// Lists every authenticated user except the caller.
        /// </summary>
        [Microsoft.AspNet.SignalR.Authorize(Roles = "Operator, Administrator")]
        public IEnumerable<IChatUser> GetUsers()
        {
            var myUserProviderKey = GetChatUserProviderKey();
            return ChatMemoryStorage.Users.Where(u => u is ChatAuthenticatedUser && u.UserProviderKey != myUserProviderKey).Select(u => ChatHubUtils.ToHubUser(u, true, ChatUserVisibility.InvisibleToGuests)).ToList();
        }

        public ChatHubSummary? GetSummary()
        {
            return null;
        }

        public ChatHubSummary? GetSummary(bool stripped)
        {
            return null;
        }

        /// <summary>
        /// Builds a full snapshot for the caller, or null if the caller has no in-memory user.
        /// Coupled user sessions are grouped by session id, newest first. Operators also get the
        /// user list, or only the active count when stripped, and the guest sessions of their chat
        /// profiles that they are not yet part of.
        /// </summary>
        public ChatHubSummary? GetSummary2(bool stripped)
        {
            var myUser = ChatMemoryStorage.GetUserByUserProviderKey(GetChatUserProviderKey());
            if (myUser != null)
            {
                var foo = new ChatHubSummary { InitDateTime = DateTime.UtcNow, MyUser = myUser };
                // Skips the caller's user sessions whose session id is string.Empty, then expands
                // each remaining session into all of its user sessions.
                var myCoupledUserSessions = myUser.GetAllUserSessions().Where(us => us.Session.SessionId != string.Empty).SelectMany(us => ((ChatSession)us.Session).GetAllUserSessions());
                // Each group is ordered by the date of its guest user session. Groups without one,
                // or without a date, get null, which sorts last in descending order.
                foo.CoupledUserSessions = myCoupledUserSessions.GroupBy(us => us.Session.SessionId).OrderByDescending(g => GetUserSessionsOrderDate(g.SingleOrDefault(us => (us.Session as ChatGuestSession)?.GuestUserSession == us))).Select(g => new GroupingClass<string, IChatUserSession> { Key = g.Key, Vals = g.Select(us => ChatHubUtils.ToHubUserSession(us, myUser)) }).ToArray();

                if (myUser is ChatOperatorUser myOperatorUser)
                {
                    if (!stripped)
                    {
                        var users = ChatMemoryStorage.Users.Where(u => u is ChatAuthenticatedUser && u.UserProviderKey != myOperatorUser.UserProviderKey).Select(u => ChatHubUtils.ToHubUser(u, true, myUser is ChatAuthenticatedUser ? ChatUserVisibility.InvisibleToGuests : ChatUserVisibility.VisibleToEverybody));
                        foo.Users = users;
                        foo.ActiveUsersCount = users.Count(u => u.IsActive);
                    }
                    else
                    {
                        // stripped skips building the user list and only counts the other active
                        // authenticated users.
                        foo.ActiveUsersCount = ChatMemoryStorage.Users.Count(u => u is ChatAuthenticatedUser && u.IsActive && u.UserProviderKey != myOperatorUser.UserProviderKey);
                    }

                    var secludedGuestUserSessions = new List<ChatUserSession>();
                    // Guest user sessions already among the caller's coupled sessions are skipped;
                    // the rest are kept only when their chat profile is one of this operator's.
                    if (myOperatorUser.ChatProfilesKeys != null)
                        foreach (var guestUserSession in
                            ChatMemoryStorage.Sessions.Select(s => ((s as ChatGuestSession)?.GuestUserSession))
                                .Where(us => us != null && !myCoupledUserSessions.Contains(us)))
                        {
                            if (myOperatorUser.ChatProfilesKeys.Contains(((ChatGuestSession)guestUserSession.Session).GuestChatProfileKey))
                                secludedGuestUserSessions.Add(guestUserSession);
                        }

                    foo.SecludedGuestUserSessions =
                        secludedGuestUserSessions
                            .OrderByDescending(us => GetUserSessionsOrderDate(us))
                            .Select(us => ChatHubUtils.ToHubUserSession(us, myUser, false)).ToArray();
                }

                return foo;
            }
            return null;
        }

        /// <summary>
        /// Returns null unless the caller holds a user session in that session.
        /// </summary>
        public IEnumerable<object> GetUserSessionsOfSession(string sessionId)
        {
            var user = ChatMemoryStorage.GetUserByUserProviderKey(GetChatUserProviderKey());

            var session = user?.GetUserSession(sessionId)?.Session as ChatSession;
            if (session == null) return null;
            return session.GetAllUserSessions().Select(us => ChatHubUtils.ToHubUserSession(us, user)).ToList();
        }

        /// <summary>
        /// Availability is computed for the current UTC time.
        /// </summary>
        public ChatProfileOperatorsAvailability GetChatProfileOperatorsAvailability(string sessionId, Guid chatProfileKey)
        {
            return ChatMemoryStorage.GetChatProfileOperatorsAvailability(sessionId, chatProfileKey, DateTime.UtcNow);
        }

        /// <summary>
        /// A non-null timeout is ignored when auto-away is switched off in config, where
        /// AutoAwayTimeoutSec is 0; a null timeout always goes through.
        /// </summary>
        [ChatMessengerAuthorize]
        public void SetAutoAwayStatus(int? awayTimeout)
        {
            if (awayTimeout != null && RequestorConfig.loadedConfig.ChatMessenger.AutoAwayTimeoutSec == 0) return;
            try
            {
                StartObserving();
                ChatMemoryStorage.SetAutoAwayStatus(GetChatUserProviderKey(), Context.ConnectionId, awayTimeout);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        [ChatMessengerAuthorize]
        public void SetUserStatus(ChatMessengerUserStatusEnum status)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetUserStatus(GetChatUserProviderKey(), Context.ConnectionId, status);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Stores the visibility under the caller's user key inside an observer.
        /// </summary>
        [Microsoft.AspNet.SignalR.Authorize]
        public void SetVisibility(ChatUserVisibility visibility)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.Visibility(GetChatUserProviderKey(), visibility);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Changes the caller's flag inside an observer, so the update is emitted with the batch.
        /// </summary>
        public void SetCanReceiveNewGuests(bool canReceiveNewGuests)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SetCanReceiveNewGuests(GetChatUserProviderKey(), canReceiveNewGuests);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// clearOffer is passed through to storage together with the caller's user key.
        /// </summary>
        public void RefuseSession(string sessionId, bool clearOffer)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.RefuseSession(GetChatUserProviderKey(), sessionId, clearOffer);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Removes the caller from the session inside an observer.
        /// </summary>
        public void LeaveSession(string sessionId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.LeaveSession(GetChatUserProviderKey(), sessionId);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Puts the caller back into the session inside an observer.
        /// </summary>
        public void ReenterSession(string sessionId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.ReenterSession(GetChatUserProviderKey(), sessionId);

            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// Accepts the session for the caller inside an observer; clearOffer is passed through.
        /// </summary>
        public void AcceptSession(string sessionId, bool clearOffer)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.AcceptSession(GetChatUserProviderKey(), sessionId, clearOffer);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        /// <summary>
        /// messageId is passed to storage with the caller's user key and session.
        /// </summary>
        public void SpotUserSession(string sessionId, int messageId)
        {
            try
            {
                StartObserving();
                ChatMemoryStorage.SpotUserSession(GetChatUserProviderKey(), sessionId, messageId);
            }
            finally
            {
                StopObserving(Clients, Context);
            }
        }

        #endregion


        #region emitting

        /// <summary>
        /// Sends nothing when connectionId is null.
        /// </summary>
        private static void EmitCommonMessage(string sessionId, string connectionId, object msg, IHubConnectionContext<dynamic> clients)
        {
            if (connectionId != null)
            {
                clients.Client(connectionId).receiveCommonMessage(new { sessionId, msg });
            }
        }

        /// <summary>
        /// A finish message is a common message whose payload is the string "finish".
        /// </summary>
        private static void EmitFinishMessage(string sessionId, string connectionId, IHubConnectionContext<dynamic> clients)
        {
            EmitCommonMessage(sessionId, connectionId, "finish", clients);
        }

        /// <summary>
        /// Sorts the batch by type; an object counted as a ChatUser is not tested again. Each
        /// session's changed user sessions go to that session's members, then a summary goes to
        /// every connected user, then availability is pushed for the changed operators' profiles
        /// and for changed guest sessions.
        /// </summary>
        private static async Task EmitChangeableObjectsSet(IHubConnectionContext<dynamic> clients, HubCallerContext callerContext, IEnumerable<IChangeable> changeableObjects, ISet<int> newInstancesHashes)
        {
            IList<ChatUser> users = new List<ChatUser>();
            IList<ChatUserSession> userSessions = new List<ChatUserSession>();
            IList<ChatSession> sessions = new List<ChatSession>();

            foreach (var changeable in changeableObjects)
            {
                if (changeable is ChatUser user) users.Add(user);
                else if (changeable is ChatUserSession userSession) userSessions.Add(userSession);
                else if (changeable is ChatSession session) sessions.Add(session);
            }

            foreach (var sessionUserSessions in userSessions.GroupBy(us => us.Session))
            {
                await EmitUserSessionsOfSession(sessionUserSessions, (ChatSession)sessionUserSessions.Key, newInstancesHashes, clients, callerContext).ConfigureAwait(false);
            }

            await EmitSummary(users.Where(u => u is ChatAuthenticatedUser), userSessions, newInstancesHashes, clients, callerContext).ConfigureAwait(false);
            await EmitChatProfileOperatorsAvailability(users.Where(u => u is ChatOperatorUser).Select(u => u.UserProviderKey), sessions.OfType<ChatGuestSession>(), clients).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the changed user sessions to each distinct user of the session, through that
        /// user's connections for this session id after the ExceptMeIfSuitable filter with the
        /// caller context. Users left with no connections are skipped, and each item is flagged new
        /// by its hash.
        /// </summary>
        private static async Task EmitUserSessionsOfSession(IEnumerable<ChatUserSession> userSessionsToEmit, ChatSession session, ISet<int> newInstancesHashes, IHubConnectionContext<dynamic> clients, HubCallerContext callerContext = null)
        {
            foreach (ChatUser myUser in session.GetAllUserSessions().GroupBy(us => us.User).Select(g => g.Key))
            {
                IList<string> connectionIds = myUser.GetConnections(session.SessionId).Select(c => c.ConnectionId).ExceptMeIfSuitable(callerContext).ToList();
                if (connectionIds.Count == 0) continue;

                await clients.Clients(connectionIds).setUserSessions(userSessionsToEmit.Select(us => ChatHubUtils.ToHubUserSession(us, myUser, newInstancesHashes?.Contains(us.GetHashCode()) ?? false)).ToList()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// For each user with connections, sends the changed user sessions that belong to that user
        /// or to a session the user is in. Operators also get the changed authenticated users, the
        /// active count and the guest sessions of their profiles that they are not in. Empty
        /// summaries are not sent.
        /// </summary>
        private static async Task EmitSummary(IEnumerable<ChatUser> usersToEmit, IEnumerable<ChatUserSession> userSessionsToEmit, ISet<int> newInstancesHashes, IHubConnectionContext<dynamic> clients, HubCallerContext callerContext = null)
        {
            foreach (var myUser in ChatMemoryStorage.Users.Where(u => u.GetConnections(string.Empty).Any()))
            {
                IList<string> connectionIds = myUser.GetConnections(string.Empty).Select(c => c.ConnectionId).ExceptMeIfSuitable(callerContext).ToList();
                if (connectionIds.Count == 0) continue;

                var summary = new ChatHubSummary();
                var myCoupledUserSessions = userSessionsToEmit.Where(us => us.User.UserProviderKey == myUser.UserProviderKey || ((ChatSession)us.Session).GetAllUserSessions().Select(usn => usn.User.UserProviderKey).Contains(myUser.UserProviderKey));
                summary.CoupledUserSessions = myCoupledUserSessions.Select(us => ChatHubUtils.ToHubUserSession(us, myUser, newInstancesHashes?.Contains(us.GetHashCode()) ?? false)).GroupBy(us => us.Session.SessionId).ToArray();

                if (myUser is ChatOperatorUser)
                {
                    if (usersToEmit != null)
                    {
                        var users = usersToEmit.Select(u => ChatHubUtils.ToHubUser(u, true, myUser is ChatAuthenticatedUser ? ChatUserVisibility.InvisibleToGuests : ChatUserVisibility.VisibleToEverybody)).ToList();
                        // When Remove finds the recipient in the projected list, the recipient is
                        // taken out of Users and set as MyUser.
                        if (users.Remove(myUser)) summary.MyUser = myUser;
                        summary.Users = users.Any() ? users : null;
                        if (summary.Users != null) summary.ActiveUsersCount = ChatMemoryStorage.Users.Count(u => u is ChatAuthenticatedUser && u.IsActive && u.UserProviderKey != myUser.UserProviderKey);
                    }

                    // Operator keys per chat profile for this recipient, so the service is queried
                    // once per profile rather than once per guest session.
                    var chatProfilesOperators = new SortedList<Guid, IEnumerable<string>>(2);
                    var secludedGuestUserSessions = userSessionsToEmit.Where(us => (us.Session as ChatGuestSession)?.GuestUserSession == us && !myCoupledUserSessions.Contains(us));
                    var hubSecludedGuestUserSessions = new List<IChatUserSession>(secludedGuestUserSessions.Count());
                    foreach (var guestUserSession in secludedGuestUserSessions)
                    {
                        var chatProfileKey = ((ChatGuestSession)guestUserSession.Session).GuestChatProfileKey;
                        IEnumerable<string> operatorsProviderKeys;
                        if (!chatProfilesOperators.ContainsKey(chatProfileKey))
                        {
                            operatorsProviderKeys = chatService.GetAllOperatorsProviderKeysForChatProfile(chatProfileKey);
                            chatProfilesOperators.Add(chatProfileKey, operatorsProviderKeys);
                        }
                        else
                        {
                            operatorsProviderKeys = chatProfilesOperators[chatProfileKey];
                        }

                        // A guest session is shown only to operators assigned to its chat profile.
                        if (operatorsProviderKeys.Contains(myUser.UserProviderKey)) hubSecludedGuestUserSessions.Add(ChatHubUtils.ToHubUserSession(guestUserSession, myUser, false));
                    }

                    if (hubSecludedGuestUserSessions.Count > 0) summary.SecludedGuestUserSessions = hubSecludedGuestUserSessions;
                }

                // Skips the send when the summary carries nothing.
                if (summary.ActiveUsersCount == null && summary.MyUser == null
                    && !(summary.CoupledUserSessions?.Any() ?? false)
                    && !(summary.SecludedGuestUserSessions?.Any() ?? false)
                    && !(summary.Users?.Any() ?? false)) continue;

                await clients.Clients(connectionIds).setSummary(summary).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// For each profile, every open guest session of it gets its own availability. For internal
        /// profiles, the guest's other connections also get it per session. Then every non-operator
        /// connection not already told gets the profile-wide availability.
        /// </summary>
        private static async Task EmitChatProfileOperatorsAvailability(IEnumerable<ChatProfile> chatProfiles, IHubConnectionContext<dynamic> clients)
        {
            foreach (var chatProfile in chatProfiles)
            {
                List<string> internalGuestConnectionIds = null;
                if (chatProfile.IsInternal) internalGuestConnectionIds = new List<string>();
                var currentTime = DateTime.UtcNow;

                foreach (var guestSession in ChatMemoryStorage.Sessions.OfType<ChatGuestSession>().Where(s => !s.IsTerminated && s.GuestChatProfileKey == chatProfile.Key))
                {
                    var availability = ChatMemoryStorage.GetChatProfileOperatorsAvailability(guestSession.SessionId, currentTime, chatProfile);
                    await clients.Clients(guestSession.GuestUserSession.GetConnections().Select(c => c.ConnectionId).ToList()).setChatProfileOperatorsAvailability(availability).ConfigureAwait(false);

                    if (chatProfile.IsInternal)
                    {
                        var guestConnectionIds = ((ChatUser)guestSession.GuestUserSession.User).GetConnections(string.Empty).Select(c => c.ConnectionId);
                        internalGuestConnectionIds.AddRange(guestConnectionIds);
                        await clients.Clients(guestConnectionIds.ToList()).setChatProfileOperatorsAvailabilityBySession(availability, guestSession.SessionId).ConfigureAwait(false);
                    }
                }

                if (chatProfile.IsInternal)
                {
                    var availability = ChatMemoryStorage.GetChatProfileOperatorsAvailability(null, currentTime, chatProfile);
                    var connectionIds = ChatMemoryStorage.Users.Where(u => !(u is ChatOperatorUser)).SelectMany(u => u.GetConnections(string.Empty).Select(c => c.ConnectionId));
                    // Except removes connections already notified per session in the loop above.
                    if (internalGuestConnectionIds != null) connectionIds = connectionIds.Except(internalGuestConnectionIds);
                    await clients.Clients(connectionIds.ToList()).setChatProfileOperatorsAvailabilityByChatProfile(availability, chatProfile.Key).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Combines the profiles of changed guest sessions that have MaxChatsPerOperator set with
        /// every profile of the changed operators. Distinct and Union use Key equality, so each
        /// profile is emitted once.
        /// </summary>
        private static async Task EmitChatProfileOperatorsAvailability(IEnumerable<string> userProviderKeys, IEnumerable<ChatGuestSession> sessions, IHubConnectionContext<dynamic> clients)
        {
            var chatProfileComparer = new ChatProfileEqualityComparer();
            await EmitChatProfileOperatorsAvailability(
                sessions.GroupBy(s => s.GuestChatProfileKey).Select(g => chatService.Get(g.Key)).Where(chs => chs.MaxChatsPerOperator != null)
                    .Union(userProviderKeys.SelectMany(upk => chatService.GetAllChatProfilesForOperator(upk)).Distinct(chatProfileComparer), chatProfileComparer),
                clients).ConfigureAwait(false);
        }

        #endregion


        /// <summary>
        /// One queued disconnection; timestamp decides when DisconnectCallback may process it.
        /// </summary>
        private class Disconnection
        {
            public ChatConnection connection;
            public DateTime timestamp;
            public bool deliberately;
            public bool ballast;
        }

        /// <summary>
        /// Treats profiles as equal when their Key matches, whatever their other fields hold.
        /// </summary>
        private class ChatProfileEqualityComparer : IEqualityComparer<ChatProfile>
        {
            public bool Equals(ChatProfile x, ChatProfile y)
            {
                return x.Key == y.Key;
            }

            public int GetHashCode(ChatProfile chatProfile)
            {
                return chatProfile.Key.GetHashCode();
            }
        }
    }
}
