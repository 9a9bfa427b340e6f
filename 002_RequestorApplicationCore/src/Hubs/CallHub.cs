using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Call;
using CallSession = Requestor.Application.Core.Call.CallSession;
using Requestor.Application.Core.Call.Domain;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;

namespace Requestor.Application.Core.Hubs
{
    [CallHubAuthorize, AuthorizeAttribute]
    public class CallHub : BaseHub
    {
        /// <summary>
        /// Static so every hub instance shares one map, since SignalR creates a new hub object per
        /// invocation. Keyed by user provider key; one user can hold several connections, one per
        /// open browser session.
        /// </summary>
        private static ConnectionMapping<string> _connections = new ConnectionMapping<string>();

        public override Task OnConnected()
        {
            // A null user adds no mapping, so such a connection never receives targeted events.
            var user = GetUser();
            if (user != null) _connections.Add(user.UserProviderKey, Context.ConnectionId);

            return base.OnConnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {
            var user = GetUser();
            // Removes only this connection id; the user's other sessions stay mapped.
            if (user != null) _connections.Remove(user.UserProviderKey, Context.ConnectionId);

            // Remove this Db Context that is created when accessing dynamic data storage
            DbContextManager.RemoveCurrentThreadDbContext();

            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// Entry point for exchange events outside a hub call, so it reaches clients through the
        /// global hub context rather than Clients.
        /// </summary>
        public static void EmitPbxEvent(PbxEvent pbxEvent, string operatorKey, IEnumerable<User> potentialUsers,
            DateTime utcNow)
        {
            CallSession callSession;
            operatorKey = CallStorage.PbxEvent(pbxEvent, operatorKey, potentialUsers, utcNow, out callSession);

            // CallStorage.PbxEvent may replace the incoming operator key, so the returned value,
            // not the argument, decides who gets notified. A null return ends the emit with no
            // client call.
            if (operatorKey == null) return; // No user has to be notified thus no connections match to operator key

            var hubCallerContext = GlobalHost.ConnectionManager.GetHubContext<CallHub>();
            // Materialized once so the same connection set is used for the whole switch below. An
            // empty list only means the operator has no open session right now.
            var allConnections = _connections.GetConnections(operatorKey).ToList();
            var hubToOperator = hubCallerContext.Clients.Clients(allConnections);

            switch (pbxEvent.EventName)
            {
                case PbxEventNameType.AgentLogin:
                    hubToOperator.login(pbxEvent.Queue);
                    break;
                case PbxEventNameType.AgentLogout:
                    hubToOperator.logout(pbxEvent.Queue);
                    break;
                case PbxEventNameType.AgentPaused:
                    hubToOperator.pause(pbxEvent.Queue, pbxEvent.PauseName);
                    break;
                case PbxEventNameType.AgentUnPaused:
                    hubToOperator.unpause(pbxEvent.Queue);
                    break;
                // Any event name other than the four agent events is treated as a call event.
                // Nothing is sent when storage produced no call session for it.
                default: // it is anything about the call
                    if (callSession != null) hubToOperator.callSession(callSession);
                    break;
            }
        }


        public static void EmitCallSessionToOperator(string operatorProviderKey, CallSession callSession)
        {
            var hubCallerContext = GlobalHost.ConnectionManager.GetHubContext<CallHub>();
            var allConnections = _connections.GetConnections(operatorProviderKey).ToList();
            var hubToOperator = hubCallerContext.Clients.Clients(allConnections);
            hubToOperator.callSession(callSession);
        }

        /// <summary>
        /// The clients parameter lets a hub method pass its own Clients; when null the global hub
        /// context is used, so this also works from outside a hub call.
        /// </summary>
        public static void EmitSummary(string userProviderKey, bool includingCallSessions, IHubConnectionContext<dynamic> clients = null)
        {
            var summary = CallStorage.GetSummary(userProviderKey, includingCallSessions);
            // A null summary sends nothing to any connection.
            if (summary != null)
            {
                clients = clients ?? GlobalHost.ConnectionManager.GetHubContext<CallHub>().Clients;

                var allConnections = _connections.GetConnections(userProviderKey).ToList();
                foreach (var connection in allConnections)
                    if (includingCallSessions) clients.Client(connection).setSummary(summary);
                    else clients.Client(connection).setPausesAndQueueRelations(summary);
            }
        }

        /// <summary>
        /// Returns null for an unresolved user instead of throwing.
        /// </summary>
        public CallSummary GetSummary(bool includingNotActiveCallSessions)
        {
            var user = GetUser();
            return user != null ? CallStorage.GetSummary(user.UserProviderKey, includingNotActiveCallSessions) : null;
        }

        public CallSession GetCallSession(string uniqueId)
        {
            var user = GetUser();
            return user != null ? CallStorage.GetCallSession(user, uniqueId) : null;
        }

        public void IgnoreCurrentCallSessions()
        {
            var user = GetUser();
            if (user != null)
            {
                // Storage is updated before notifying, so every open session of this user is told
                // to drop its current call sessions only after they are marked ignored.
                CallStorage.IgnoreCurrentCallSessionsOfUser(user.UserProviderKey);

                var allConnections = _connections.GetConnections(user.UserProviderKey).ToList();
                foreach (var connection in allConnections)
                    Clients.Client(connection).ignoreCurrentCallSessions();
            }
        }

        public void LogIn(string queueName)
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.LogIn(user.UserProviderKey, queueName);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual login
            }
        }

        public void SumPause(string reason)
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.SumPause(user.UserProviderKey, reason);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual pause
            }
        }

        public void LogOut(string queueName)
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.LogOut(user.UserProviderKey, queueName);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual logout
            }
        }

        public void SumUnpause()
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.SumUnpause(user.UserProviderKey);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual unpause
            }
        }

        public void ProcessCallSession(string uniqueId)
        {
            var user = GetUser();
            // Connections are notified only when storage reports the session was processed; on
            // false nothing is sent.
            if (user != null && CallStorage.ProcessCallSession(uniqueId, user.UserProviderKey))
            {
                var allConnections = _connections.GetConnections(user.UserProviderKey).ToList();
                foreach (var connection in allConnections)
                    Clients.Client(connection).callSessionProcessed(uniqueId); // for this speific call session id
            }
        }

        /// <summary>
        /// Always returns null. The updated summary reaches callers through EmitSummary, which
        /// sends it to every connection of the user including this one.
        /// </summary>
        public CallSummary ProcessCallSessions(IList<string> uniqueIds)
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.ProcessCallSessions(user.UserProviderKey, uniqueIds);
                EmitSummary(user.UserProviderKey, true, Clients); // emit to all user places so the processed call sessions do not exist in the call summary any more on all user places
            }
            return null;
        }

        public void UpdateCallSessionNote(string uniqueId, string note)
        {
            var user = GetUser();
            if (user != null) CallStorage.UpdateCallSessionNote(user.UserProviderKey, uniqueId, note);
        }

        public void UpdateCallSessionCategory(string uniqueId, int categoryId, int? val)
        {
            var user = GetUser();
            if (user != null) CallStorage.UpdateCallSessionCategory(user.UserProviderKey, uniqueId, categoryId, val);
        }

        public void UpdateCallSessionField(string uniqueId, int callFieldId, string val)
        {
            var user = GetUser();
            if (user != null) CallStorage.UpdateCallSessionField(user.UserProviderKey, uniqueId, callFieldId, val);
        }

        public void SetUserOfCallSession(string uniqueId, string userProviderKey)
        {
            var user = GetUser();
            if (user != null)
            {
                // The result is sent to all of the caller's connections, keyed by the caller and
                // not by the user being assigned.
                var phoneUser = CallStorage.SetUserOfCallSession(user, uniqueId, userProviderKey);

                var allConnections = _connections.GetConnections(user.UserProviderKey).ToList();
                foreach (var connection in allConnections)
                    Clients.Client(connection).userOfCallSessionSet(uniqueId, phoneUser);
            }
        }

        public void CreateTicketRelationsOfCallSession(string uniqueId, IEnumerable<int> ticketIds)
        {
            var user = GetUser();
            if (user != null)
            {
                // The returned relations go to all of the caller's own connections so every open
                // session shows the same ticket links.
                var ticketRelations = CallStorage.CreateTicketRelations(user.UserProviderKey, uniqueId, ticketIds);

                var allConnections = _connections.GetConnections(user.UserProviderKey).ToList();
                foreach (var connection in allConnections)
                    Clients.Client(connection).ticketRelationsOfCallSessionSet(uniqueId, ticketRelations);
            }
        }

        public void DeleteTicketRelationOfCallSession(string uniqueId, int ticketId)
        {
            var user = GetUser();
            if (user != null)
            {
                // Materialized before the loop so storage runs once and every connection gets the
                // same array, rather than re-enumerating a lazy sequence per client.
                var ticketRelations = CallStorage.DeleteTicketRelation(user.UserProviderKey, uniqueId, ticketId).ToArray();

                var allConnections = _connections.GetConnections(user.UserProviderKey).ToList();
                foreach (var connection in allConnections)
                    Clients.Client(connection).ticketRelationsOfCallSessionSet(uniqueId, ticketRelations);
            }
        }

        public void MakeCall(string to, int? relatedTicketId, string relatedUserProviderKey)
        {
            var user = GetUser();
            if (user != null)
            {
                // Only the storage side runs here. Clients learn of the call when the phone
                // exchange sends its event through EmitPbxEvent.
                CallStorage.MakeCall(user.UserProviderKey, to, relatedTicketId, relatedUserProviderKey);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual make call
            }
        }

        public void AnswerCall()
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.AnswerCall(user.UserProviderKey);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual answer call
            }
        }

        public void HangupCall()
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.HangupCall(user.UserProviderKey);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual hangup call
            }
        }

        public void RejectCall()
        {
            var user = GetUser();
            if (user != null)
            {
                CallStorage.RejectCall(user.UserProviderKey);
                // Emit event to other users will be emitted at the time of the pbx event and not during this manual reject call
            }
        }
    }
}
