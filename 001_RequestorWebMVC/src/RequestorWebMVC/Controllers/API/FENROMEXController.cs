/*
 * Receives call events posted by a phone system, logs each one, and records the ringing and
 * answered states of calls on lines that map to a known user. It then pushes the event to
 * connected clients through CallHub. A line hook from FENROMEXConfig ties the event's Line, or To
 * when Line is null, to a user provider key. Ringing and answered handling run under one static
 * lock shared by all requests, so writes for the same call are serialised.
 */
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Call.Domain;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Hubs;

namespace RequestorWebMVC.Controllers.API
{
    [FENROMEXAuthentication]
    public class FENROMEXController : BaseApiController
    {
        private ICallService _callService = IoCWorker.Resolve<ICallService>();
        private IUserService _userService = IoCWorker.Resolve<IUserService>();
        /// <summary>
        /// Static, so it is shared by every controller instance, of which Web API creates one per
        /// request.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Handles messages from FENROMEX
        /// </summary>
        public void Post([FromBody] PbxEvent pbxEvent)
        {
            // Logged before any filtering, so ignored and local events still appear in the log.
            Logs.AddFENROMEXLog(pbxEvent);

            // Without Line or To there is no key for the line hook lookup, so the event is
            // dropped.
            if (pbxEvent.Line == null && pbxEvent.To == null)
                return;

            IList<User> users = null;
            FENROMEXConfig.UserHook userHook = null;
            var now = DateTime.UtcNow;

            // Is FENROMEX event and not the one that calls the /SEC_test
            if (pbxEvent.UniqueId != null)
            {
                // Lowercased so the comparisons below match regardless of case; a missing
                // direction becomes empty and reaches neither the local filter nor the
                // incoming/outgoing cases.
                var direction = (pbxEvent.Direction != null) ? pbxEvent.Direction.ToLower() : string.Empty;

                // local to local is not an actual call; if we do not filter this, JsCallManager will throw errors
                if (direction.EndsWith("local"))
                    return;

                if (FENROMEXConfig.loadedConfig.LineHooks.TryGetValue(pbxEvent.Line ?? pbxEvent.To, out userHook))
                {
                    var user = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(userHook.UserProviderKey, false);
                    if (user != null)
                    {
                        lock (lockObject)
                        {
                            bool? isRequestOriginIncoming =
                                    direction == "incoming" ? true :
                                    direction == "outgoing" ? false :
                                    null as bool?;
                            // Any direction other than incoming or outgoing records nothing,
                            // though the event is still emitted below if a hook was found.
                            if (isRequestOriginIncoming != null)
                                switch (pbxEvent.EventName)
                                {
                                    case PbxEventNameType.Ringing:
                                        // A call was just initiated, log this event in the DB
                                        users = _userService.SearchForUser(null, !isRequestOriginIncoming.Value ? pbxEvent.To : pbxEvent.From);
                                        _callService.InsertRingingInfoOfSession(
                                            pbxEvent.UniqueId,
                                            pbxEvent.From,
                                            users != null && users.Count == 1 ? users[0].Id : null,
                                            now, isRequestOriginIncoming.Value);
                                        break;
                                    case PbxEventNameType.Answered:
                                        // The call was answered, log this event to the DB
                                        _callService.SetAnsweredInfoOfSession(
                                            pbxEvent.UniqueId,
                                            pbxEvent.From,
                                            pbxEvent.To,
                                            pbxEvent.Email,
                                            pbxEvent.Line,
                                            user.UserProviderKey,
                                            user.FullName,
                                            now, isRequestOriginIncoming.Value);
                                        break;
                                }
                        }
                    }
                }
            }
            else
                FENROMEXConfig.loadedConfig.LineHooks.TryGetValue(pbxEvent.Line ?? pbxEvent.To, out userHook);

            // users is only filled for a Ringing event, so other emitted events pass null; a
            // test_call is emitted even when no line hook matched.
            if (userHook != null || pbxEvent.EventName == PbxEventNameType.test_call)
                CallHub.EmitPbxEvent(pbxEvent, userHook?.UserProviderKey, users, now);
        }
    }
}
