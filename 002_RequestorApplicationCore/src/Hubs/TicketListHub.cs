/*
 * Pushes live ticket-list updates to browsers over SignalR. Each connection is recorded in a
 * static map keyed by user when it connects or reconnects, and is dropped when it disconnects. The
 * two static send methods read the map's keys, then on a background task check each user's access
 * through the ticket service. They call a client function on every connection registered for each
 * user who passes. The totalchanges flag they send is false for the user who made the change, or
 * for one who fails the access check under the configured refresh mode.
 */
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Users;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Hubs.Data;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Config;

namespace Requestor.Application.Core.Hubs
{
    [Authorize]
    public class TicketListHub : BaseHub
    {
        /// <summary>
        /// Static because SignalR creates a new hub instance for each call. GetTicketListUser
        /// builds a new TicketListUser on each call, so finding an existing entry depends on how
        /// TicketListUser compares for equality.
        /// </summary>
        private static ConnectionMapping<TicketListUser> _connections = new ConnectionMapping<TicketListUser>();
        /// <summary>
        /// Resolved once when the type initializes, then shared by all calls and background tasks.
        /// </summary>
        private static IViewService _viewService = IoCWorker.Resolve<IViewService>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        ///<summary>
        ///Envia un evento a todos los usuarios conectados a tickets si el ticket cumple los requisitos para mostrárselo
        ///</summary>
        public static void SendTicketListEvent(String action, Ticket ticket, int? ticketMessageId, string whoDidItUserProviderKey)
        {
            // The context comes from GlobalHost because these static methods run without a hub
            // instance, so code outside the hub can push messages.
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<TicketListHub>();
            // Keys are read on the caller's thread. The method returns once the task is queued, so
            // exceptions thrown inside the task never reach the caller.
            var ticketListUsers = _connections.GetKeys();
            //Run it the method Async easting more dinamic the screens
            Task.Run(() =>
            {
                foreach (TicketListUser ticketListUser in ticketListUsers)
                {
                    var TicketListHubUser = ticketListUser.User;
                    // Only the three literal action names below do anything; any other name skips
                    // every user.
                    switch (action)
                    {
                        case "NewTicketCreated":
                            // A new ticket is announced only to users allowed to see it under the
                            // SuperOperator set (narrowed to what the user may see), the creator included.
                            if (!_ticketService.CanAccessTicket(ticket.Id, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator, BaseTicketSetEnum.SuperOperator))
                                continue;
                            // Example: operator A creates the ticket, and operator B may see it
                            // under the SuperOperator set but not under
                            // AutomaticRefreshNotificationMode, so B is notified with false. A
                            // non-operator other than the creator keeps true.
                            bool totalchanges = whoDidItUserProviderKey != ticketListUser.User.UserProviderKey;
                            if (totalchanges && TicketListHubUser.IsOperator)
                                totalchanges = _ticketService.CanAccessTicket(ticket.Id, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator, RequestorConfig.loadedConfig.AutomaticRefreshNotificationMode);
                            foreach (var connectionId in _connections.GetConnections(ticketListUser))
                                context.Clients.Client(connectionId).newTicketCreated(ticket.Id, ticket.TicketREF, totalchanges);
                            break;
                        // Message actions need a non-null ticketMessageId, because .Value throws
                        // on null.
                        case "AddNewTicketUserMessage":
                            //No lanzar el mensaje si es para mí mismo
                            if (whoDidItUserProviderKey == ticketListUser.User.UserProviderKey)
                                continue;
                            // Both checks run here, whereas the edit case below skips the message
                            // check when ticket access already failed.
                            bool canAccessTicket = _ticketService.CanAccessTicket(ticket.Id, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator, RequestorConfig.loadedConfig.AutomaticRefreshNotificationMode);
                            bool canAccessTicketMessage = _ticketService.CanAccessTicketMessage(ticketMessageId.Value, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator);
                            if (canAccessTicket && canAccessTicketMessage)
                                foreach (var connectionId in _connections.GetConnections(ticketListUser))
                                    context.Clients.Client(connectionId).addTicketUserMessage(ticket.Id, ticket.TicketREF);
                            break;
                        case "EditTicketUserMessage":
                            //No lanzar el mensaje si es para mí mismo
                            if (whoDidItUserProviderKey == ticketListUser.User.UserProviderKey)
                                continue;
                            bool canAccessWhenEdit = _ticketService.CanAccessTicket(ticket.Id, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator, RequestorConfig.loadedConfig.AutomaticRefreshNotificationMode);
                            // Starts false so that a failed ticket check also blocks the send
                            // without calling CanAccessTicketMessage.
                            bool canAccessTicketMessageWhenEdit = false;
                            if (canAccessWhenEdit)
                                canAccessTicketMessageWhenEdit = _ticketService.CanAccessTicketMessage(ticketMessageId.Value, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator);
                            if (canAccessWhenEdit && canAccessTicketMessageWhenEdit)
                                foreach (var connectionId in _connections.GetConnections(ticketListUser))
                                    context.Clients.Client(connectionId).editTicketUserMessage(ticket.Id);
                            break;
                        default:
                            continue;
                    }
                }
            });
        }

        public static void SendTicketHasChangedEvent(int ticketId, TicketChangeEnum whatHasChanged, int? ticketMessageId, ViewRuleFieldEnum? viewConditionThatCouldInfluenceView, string whoDidItUserProviderKey)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<TicketListHub>();
            var ticketListUsers = _connections.GetKeys();
            Task.Run(() =>
            {
                foreach (TicketListUser ticketListUser in ticketListUsers)
                {
                    // Reloads the user from membership by provider key, so the IsOperator and
                    // IsSuperOperator flags reflect the current state rather than what was stored
                    // at connect time.
                    var TicketListHubUser = Users.MembershipR.GetUserByUserProviderKey(ticketListUser.User.UserProviderKey);
                    // The author gets no notice of their own message; a state change reaches
                    // operators only.
                    if (whatHasChanged == TicketChangeEnum.NewMessageAdded && TicketListHubUser.UserProviderKey == whoDidItUserProviderKey)
                        continue;
                    if (whatHasChanged == TicketChangeEnum.TicketStateChanged && !TicketListHubUser.IsOperator)
                        continue;
                    // Unlike the checks above, a failed access check does not skip the user. It
                    // only sets totalchanges to false, and ticketHasChanged is still sent.
                    bool totalchanges = TicketListHubUser.UserProviderKey != whoDidItUserProviderKey;
                    totalchanges = totalchanges && _ticketService.CanAccessTicket(ticketId, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator, RequestorConfig.loadedConfig.AutomaticRefreshNotificationMode);
                    // The message check applies only to NewMessageAdded, which therefore needs a
                    // non-null ticketMessageId.
                    if (whatHasChanged == TicketChangeEnum.NewMessageAdded)
                        totalchanges = totalchanges && _ticketService.CanAccessTicketMessage(ticketMessageId.Value, TicketListHubUser.UserProviderKey, TicketListHubUser.IsOperator, TicketListHubUser.IsSuperOperator);
                    // The enum member's name is sent as a string, so the client sees a name such
                    // as "TicketStateChanged" rather than a number.
                    foreach (var connectionId in _connections.GetConnections(ticketListUser))
                        context.Clients.Client(connectionId).ticketHasChanged(ticketId, totalchanges, whatHasChanged.ToString());

                    //Update views counters
                    if (viewConditionThatCouldInfluenceView != null)
                    {
                        // Keeps the ids of the user's favorite views that have at least one rule
                        // on the given field. For example, if the field is the one a view's rules
                        // filter on, that view's id is listed.
                        var favView = _viewService.GetAllFavoriteViewsForUser(TicketListHubUser.UserProviderKey).Where(x => x.ViewRules.Any(vr => vr.RuleField == viewConditionThatCouldInfluenceView.Value)).Select(x => x.ViewId).ToList();
                        if (favView.Any())
                        {
                            // Wraps each id in an object with a ViewId property, so the client
                            // receives a list shaped like [{ViewId: 5}].
                            var viewIdTest2 = favView.Select(x => new { ViewId = x });
                            foreach (var connectionId in _connections.GetConnections(ticketListUser))
                            {
                                context.Clients.Client(connectionId).viewsCountCanBeChanged(viewIdTest2, totalchanges);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Registers the connection only when GetUser returns a user; otherwise the connection gets
        /// no ticket-list events.
        /// </summary>
        public override Task OnConnected()
        {
            var ticketListUser = GetTicketListUser();
            if (ticketListUser != null)
                _connections.Add(ticketListUser, Context.ConnectionId);
            return base.OnConnected();
        }

        /// <summary>
        /// Removes only this connection id, so the user's other connections remain registered.
        /// </summary>
        public override Task OnDisconnected(bool stopCalled)
        {
            var ticketListUser = GetTicketListUser();
            if (ticketListUser != null)
                _connections.Remove(ticketListUser, Context.ConnectionId);
            DbContextManager.RemoveCurrentThreadDbContext(); // Release thread resources
            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// A reconnect may keep a connection id that is still in the map, so the id is added only
        /// if absent to avoid a duplicate entry and duplicate sends.
        /// </summary>
        public override Task OnReconnected()
        {
            var ticketListUser = GetTicketListUser();
            if (ticketListUser != null && !_connections.GetConnections(ticketListUser).Contains(Context.ConnectionId))
            {
                    _connections.Add(ticketListUser, Context.ConnectionId);
            }
            return base.OnReconnected();
        }

        /// <summary>
        /// Returns null when there is no current user, which makes the connection handlers skip the
        /// map.
        /// </summary>
        private TicketListUser GetTicketListUser()
        {
            var user = GetUser();
            return user == null ? null : new TicketListUser() { User = user };
        }
    }
}
