/*
 * Pushes a user's current unread-notification count to every connection that user has open. The
 * lifecycle hooks register and unregister each authenticated connection in a static per-user map.
 * SendNotificationToUser gets the hub context from GlobalHost, so it can be called from outside a
 * hub invocation. It does the counting on a background task, so the caller does not wait for the
 * notification query.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;

namespace Requestor.Application.Core.Hubs
{
    [Authorize]
    public class NotificationHub : BaseHub
    {
        /// <summary>
        /// Static so that it is shared by every hub instance, because SignalR creates a new hub
        /// instance for each call.
        /// </summary>
        private static ConnectionMapping<string> _connections = new ConnectionMapping<string>();
        /// <summary>
        /// Resolved once when the type initializes, then shared by all hub calls and background
        /// tasks.
        /// </summary>
        private static INotificationService _notificationService = IoCWorker.Resolve<INotificationService>();

        /// <summary>
        /// Send new notification to user
        /// </summary>
        public static void SendNotificationToUser(string notifyUser)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<NotificationHub>();

            Task.Run(() =>
            {
                // ToList copies the ids, so the loop does not walk the set that Add and Remove
                // change.
                var notifyConnections = _connections.GetConnections(notifyUser).ToList();
                foreach (var connectionId in notifyConnections)
                {
                    // The unread count is notifications without ReadDateUtc, and it is recomputed
                    // for each connection.
                    context.Clients.Client(connectionId).changeNotificationCount(_notificationService.GetAll(notifyUser).Where(wh => !wh.ReadDateUtc.HasValue).Count());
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

            // Clears the thread's database context through DbContextManager once the connection
            // ends.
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

                // Adds the connection back if the map no longer holds it. A duplicate would be
                // ignored by the HashSet anyway.
                if (!notifyConnections.Contains(currentConnectionId))
                    _connections.Add(user.UserProviderKey, Context.ConnectionId);
            }
            return base.OnReconnected();
        }
    }
}
