/*
 * Pushes live updates to clients viewing a ticket. Connections are registered on connect and
 * reconnect, and removed on disconnect, in a static map whose key pairs a ticket id, read from the
 * query string, with the current user. The static send methods are called outside any hub
 * invocation. For each viewer of the ticket, on a background task, they check access through the
 * ticket service, skip the connection that caused the change, and call the matching client method
 * for a message or sticky note.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Hubs.Data;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Requestor.Application.Core.Hubs
{
    [Authorize]
    public class TicketViewHub : BaseHub
    {
        /// <summary>
        /// Static because SignalR creates a new hub instance per call; the map must outlive them
        /// and is shared by every hook and send method.
        /// </summary>
        private static readonly ConnectionMapping<TicketViewUser> _connections =
            new ConnectionMapping<TicketViewUser>();

        /// <summary>
        /// Resolved once when the type initializes, then used by every background send task.
        /// </summary>
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        #region Call Client Methods

        /// <summary>
        /// Only the three action names in the switch produce a client call; any other action sends
        /// nothing. exceptConnectionId is normally the sender's own connection, which already shows
        /// the change.
        /// </summary>
        public static void SendTicketViewUserMessageEvent(string action, int ticketId, int ticketMessageId, bool isPrivate, string userProviderKey, string exceptConnectionId = null)
        {
            var context = GlobalHost.ConnectionManager.GetHubContext<TicketViewHub>();

            // The matching viewers are taken on the calling thread before the task starts;
            // connections are looked up again per viewer inside the task.
            var ticketViewUsers = _connections.GetKeys(x => x.Key.TicketId == ticketId);
            var userWhoDidIt = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // The caller's cultures are copied into the thread-pool task so the localized
            // notification text uses the caller's language rather than the pool thread's.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            var currentUICulture = Thread.CurrentThread.CurrentUICulture;

            Task.Run(() =>
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUICulture;

                foreach (var ticketViewUser in ticketViewUsers)
                {
                    var ticketViewUserConnections = _connections.GetConnections(ticketViewUser);

                    // A viewer whose only connection is the excluded one is dropped before the two
                    // service calls; the inner loop would skip that connection anyway.
                    if (ticketViewUserConnections.Count() == 1 && exceptConnectionId == ticketViewUserConnections.First())
                    {
                        continue;
                    }

                    // A viewer must pass both checks, on the ticket and on the specific message,
                    // using their own key and operator flags.
                    var canAccessTicket = _ticketService.CanAccessTicket(ticketId, ticketViewUser.User.UserProviderKey, ticketViewUser.User.IsOperator, ticketViewUser.User.IsSuperOperator);
                    var canAccessTicketMessage = _ticketService.CanAccessTicketMessage(ticketMessageId, ticketViewUser.User.UserProviderKey, ticketViewUser.User.IsOperator, ticketViewUser.User.IsSuperOperator);
                    if (!canAccessTicket || !canAccessTicketMessage)
                    {
                        continue;
                    }

                    foreach (var ticketViewUserConnection in ticketViewUserConnections)
                    {
                        if (ticketViewUserConnection == exceptConnectionId)
                        {
                            continue;
                        }

                        switch (action)
                        {
                            case "AddNewTicketUserMessage":
                                // The %USER% token in the resource text is replaced by the acting
                                // user's display name.
                                var notificationText = HubResources.TicketViewHub.UserWroteMessage.Replace("%USER%", userWhoDidIt.FullName_PreferDisplayName);
                                context.Clients.Client(ticketViewUserConnection).addNewMessageToPage(ticketMessageId, userWhoDidIt.UserProviderKey, notificationText);
                                break;
                            case "EditTicketUserMessage":
                                notificationText = HubResources.TicketViewHub.UserModifiedMessage.Replace("%USER%", userWhoDidIt.FullName_PreferDisplayName);
                                context.Clients.Client(ticketViewUserConnection).editMessageOnPage(ticketMessageId, userWhoDidIt.UserProviderKey, notificationText);
                                break;
                            case "DeleteTicketUserMessage":
                                // Deletion sends only the message id, with no notification text.
                                context.Clients.Client(ticketViewUserConnection).deleteMessageFromPage(ticketMessageId);
                                break;
                        }
                    }
                }
            });
        }

        public static void SendTicketViewStickyNoteEvent(string action, int ticketId, int ticketStickyNoteId, bool isPrivate, string userProviderKey, string exceptConnectionId = null)
        {
            var context = GlobalHost.ConnectionManager.GetHubContext<TicketViewHub>();
            // Sticky-note events send only the note id, so no culture is carried into this task.
            var ticketViewUsers = _connections.GetKeys(x => x.Key.TicketId == ticketId);

            Task.Run(() =>
            {
                foreach (var ticketViewUser in ticketViewUsers)
                {
                    var ticketViewUserConnections = _connections.GetConnections(ticketViewUser);

                    if (ticketViewUserConnections.Count() == 1 && exceptConnectionId == ticketViewUserConnections.First())
                    {
                        continue;
                    }

                    var canAccessTicket = _ticketService.CanAccessTicket(ticketId, ticketViewUser.User.UserProviderKey, ticketViewUser.User.IsOperator, ticketViewUser.User.IsSuperOperator);

                    if (!canAccessTicket)
                    {
                        continue;
                    }

                    // Visibility rule: a public note reaches only operators, and a private note
                    // reaches only the viewer whose key equals userProviderKey. For example, with
                    // isPrivate false and a non-operator viewer, the viewer is skipped; with
                    // isPrivate true, even an operator other than that user is skipped.
                    if (!(!isPrivate && ticketViewUser.User.IsOperator || isPrivate && ticketViewUser.User.UserProviderKey == userProviderKey))
                    {
                        continue;
                    }

                    foreach (var ticketViewUserConnection in _connections.GetConnections(ticketViewUser))
                    {
                        if (ticketViewUserConnection == exceptConnectionId)
                        {
                            continue;
                        }

                        switch (action)
                        {
                            case "AddNewTicketStickyNote":
                                if (!isPrivate && ticketViewUser.User.IsOperator || isPrivate && ticketViewUser.User.UserProviderKey == userProviderKey)
                                {
                                    context.Clients.Client(ticketViewUserConnection).addNewStickyNoteToPage(ticketStickyNoteId);
                                }

                                break;
                            case "EditTicketStickyNote":
                                if (!isPrivate && ticketViewUser.User.IsOperator || isPrivate && ticketViewUser.User.UserProviderKey == userProviderKey)
                                {
                                    context.Clients.Client(ticketViewUserConnection).editStickyNoteOnPage(ticketStickyNoteId);
                                }

                                break;
                            case "DeleteTicketStickyNote":
                                if (!isPrivate && ticketViewUser.User.IsOperator || isPrivate && ticketViewUser.User.UserProviderKey == userProviderKey)
                                {
                                    context.Clients.Client(ticketViewUserConnection).deleteStickyNoteFromPage(ticketStickyNoteId);
                                }

                                break;
                        }
                    }
                }
            });
        }

        #endregion Call Client Methods

        /// <summary>
        /// If the query string has no ticketId or no user is resolved, the connection is never
        /// mapped and receives no ticket events.
        /// </summary>
        public override Task OnConnected()
        {
            var ticketViewUser = GetTicketViewUser();

            if (ticketViewUser != null)
            {
                _connections.Add(ticketViewUser, Context.ConnectionId);
            }

            return base.OnConnected();
        }

        /// <summary>
        /// The key is rebuilt from the same query string and user, so it must match the one used on
        /// connect for the removal to find the connection.
        /// </summary>
        public override Task OnDisconnected(bool stopCalled)
        {
            var ticketViewUser = GetTicketViewUser();

            if (ticketViewUser != null)
            {
                _connections.Remove(ticketViewUser, Context.ConnectionId);
            }

            // Drops the database context held for the current thread once the connection ends.
            DbContextManager.RemoveCurrentThreadDbContext();

            return base.OnDisconnected(stopCalled);
        }

        public override Task OnReconnected()
        {
            var ticketViewUser = GetTicketViewUser();
            // A reconnect can keep the same ConnectionId that is still mapped, so the Contains
            // check stops it being added twice.
            if (ticketViewUser != null && !_connections.GetConnections(ticketViewUser).Contains(Context.ConnectionId))
            {
                _connections.Add(ticketViewUser, Context.ConnectionId);
            }

            return base.OnReconnected();
        }

        private TicketViewUser GetTicketViewUser()
        {
            // int.Parse throws on a non-numeric ticketId, so a bad value makes the calling hook
            // fail instead of returning null.
            var ticketIdAsString = Context.QueryString["ticketId"];
            var user = GetUser();

            if (ticketIdAsString != null && user != null)
            {
                return new TicketViewUser
                {
                    TicketId = int.Parse(ticketIdAsString),
                    User = user
                };
            }

            return null;
        }
    }
}
