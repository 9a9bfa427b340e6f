/*
 * Tells connected users that ticket counts in their desktop views may have changed.
 * SendTicketHasChangedEvent first takes a snapshot of the connected user keys. On a background
 * task it then finds, for each user, the visible views that have a rule on the changed field and
 * counts the tickets each view returns. It pushes those counts to all of that user's connections.
 * The lifecycle hooks keep the per-user connection map, as in the other hubs.
 */
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Requestor.Application.Core.Hubs
{
    [Authorize]
    public class TicketDesktopHub : BaseHub
    {
        private static ConnectionMapping<string> _connections = new ConnectionMapping<string>();
        /// <summary>
        /// Static services resolved once and used from the background task.
        /// </summary>
        private static IDesktopService _desktopService = IoCWorker.Resolve<IDesktopService>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        public static void SendTicketHasChangedEvent(TicketChangeEnum whatHasChanged, ViewRuleFieldEnum viewConditionThatCouldInfluenceView, string whoDidItUserProviderKey)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<TicketDesktopHub>();
            // The key snapshot is taken on the caller's thread before the task starts. Users who
            // connect after this point are not included in this event.
            var userProviderKeys = _connections.GetKeys();
            Task.Run(() =>
            {
                foreach (var userProviderKey in userProviderKeys)
                {
                    MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                    // Every kind of change recounts for all connected users.
                    {
                        // Only views with a rule on viewConditionThatCouldInfluenceView are
                        // recounted. If no visible view uses that field, the user receives no
                        // message.
                        var viewIds = _desktopService.GetVisibleDesktopViews(user.UserProviderKey).Where(x => x.ViewRules.Any(vr => vr.RuleField == viewConditionThatCouldInfluenceView)).Select(x => x.ViewId).ToList();
                        if (viewIds.Any())
                        {
                            // Select is deferred, so the ticket queries run when the sequence is
                            // enumerated for sending, not on this line.
                            var viewsCounts = viewIds.Select(x => new { ViewID = x, TicketsCount = _ticketService.QueryTicketList(x, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, user.TimeZone, archived: null).Count() });
                            var connections = _connections.GetConnections(userProviderKey).ToList();
                            foreach (var connectionId in connections)
                            {
                                // Example: when user A makes the change, A's connections receive
                                // false and every other user's connections receive true.
                                var soundNotification = userProviderKey != whoDidItUserProviderKey;
                                context.Clients.Client(connectionId).viewsCountCanBeChanged(viewsCounts, soundNotification);
                            }
                        }
                    }
                }
            });
        }

        public override Task OnConnected()
        {
            MembershipUserR user = GetUser();
            if (user != null)
                _connections.Add(user.UserProviderKey, Context.ConnectionId);
            return base.OnConnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {
            MembershipUserR user = GetUser();
            if (user != null)
                _connections.Remove(user.UserProviderKey, Context.ConnectionId);

            // Clears the thread's database context once the connection ends.
            DbContextManager.RemoveCurrentThreadDbContext();

            return base.OnDisconnected(stopCalled);
        }

        public override Task OnReconnected()
        {
            MembershipUserR user = GetUser();
            if (user != null)
            {
                var notifyConnections = _connections.GetConnections(user.UserProviderKey);
                var currentConnectionId = Context.ConnectionId;

                // Re-adds the connection only if the map no longer holds it.
                if (!notifyConnections.Contains(currentConnectionId))
                    _connections.Add(user.UserProviderKey, Context.ConnectionId);
            }
            return base.OnReconnected();
        }
    }
}
