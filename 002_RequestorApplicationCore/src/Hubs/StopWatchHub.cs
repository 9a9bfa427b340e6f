/*
 * Keeps a user's stopwatch in step across all of that user's connections. A client invokes
 * RunStopWatch, PauseStopWatch, ResetStopWatch, SetSeconds or LinkTicket. The first four store the
 * change through the track-time service. Each then calls a static sender that pushes the matching
 * client method to the user's other connections. The senders get the hub context from GlobalHost,
 * so code outside the hub can call them too; leaving exceptConnectionId null reaches every
 * connection. The lifecycle hooks register connections per user provider key, as in the other
 * hubs.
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
    public class StopWatchHub : BaseHub
    {
        /// <summary>
        /// This map is separate from the other hubs' maps, so stopwatch messages reach only
        /// connections to this hub.
        /// </summary>
        private static readonly ConnectionMapping<string> _connections = new ConnectionMapping<string>();
        private static ITrackTimeRecordService _trackTimeRecordService = IoCWorker.Resolve<ITrackTimeRecordService>();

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

            // Clears the thread's database context once the connection ends, as NotificationHub
            // does.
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

        /// <summary>
        /// Example: a user has connections c1 and c2. RunStopWatch called from c1 sends
        /// runStopWatch to c2 only. With exceptConnectionId null, no id equals it, so c1 and c2
        /// both receive it.
        /// </summary>
        public static void SendStopWatchRunning(string userProviderKey, string exceptConnectionId = null)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<StopWatchHub>();

            var stopWatchConnections = _connections.GetConnections(userProviderKey);
            foreach (var connectionId in stopWatchConnections)
            {
                if (connectionId != exceptConnectionId)
                    context.Clients.Client(connectionId).runStopWatch();
            }
        }

        /// <summary>
        /// Same skip rule as SendStopWatchRunning, calling pauseStopWatch on the clients.
        /// </summary>
        public static void SendStopWatchPaused(string userProviderKey, string exceptConnectionId = null)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<StopWatchHub>();

            var stopWatchConnections = _connections.GetConnections(userProviderKey);
            foreach (var connectionId in stopWatchConnections)
            {
                if (connectionId != exceptConnectionId)
                    context.Clients.Client(connectionId).pauseStopWatch();
            }
        }

        /// <summary>
        /// Same skip rule, calling resetStopWatch on the clients.
        /// </summary>
        public static void SendStopWatchReset(string userProviderKey, string exceptConnectionId = null)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<StopWatchHub>();

            var stopWatchConnections = _connections.GetConnections(userProviderKey);
            foreach (var connectionId in stopWatchConnections)
            {
                if (connectionId != exceptConnectionId)
                    context.Clients.Client(connectionId).resetStopWatch();
            }
        }

        /// <summary>
        /// A static overload of the hub method SetSeconds(int). The instance method reaches this
        /// one through the three-argument call.
        /// </summary>
        public static void SetSeconds(string userProviderKey, int seconds, string exceptConnectionId = null)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<StopWatchHub>();

            var stopWatchConnections = _connections.GetConnections(userProviderKey);
            foreach (var connectionId in stopWatchConnections)
            {
                if (connectionId != exceptConnectionId)
                    context.Clients.Client(connectionId).setSeconds(seconds);
            }
        }

        /// <summary>
        /// Only relays the ticket reference to the clients; nothing is stored here.
        /// </summary>
        public static void SendLinkTicket(string userProviderKey, string ticketREF, string exceptConnectionId = null)
        {
            IHubContext context = GlobalHost.ConnectionManager.GetHubContext<StopWatchHub>();

            var stopWatchConnections = _connections.GetConnections(userProviderKey);
            foreach (var connectionId in stopWatchConnections)
            {
                if (connectionId != exceptConnectionId)
                    context.Clients.Client(connectionId).linkTicket(ticketREF);
            }
        }

        public void RunStopWatch()
        {
            MembershipUserR user = GetUser();
            // The change is stored through the service first and broadcast afterwards. The calling
            // connection is left out because it sent the change.
            _trackTimeRecordService.RunStopWatch(user.UserProviderKey);
            SendStopWatchRunning(user.UserProviderKey, Context.ConnectionId);
        }

        public void PauseStopWatch()
        {
            MembershipUserR user = GetUser();
            // Same order as RunStopWatch: store the pause, then notify the other connections.
            _trackTimeRecordService.PauseStopWatch(user.UserProviderKey);
            SendStopWatchPaused(user.UserProviderKey, Context.ConnectionId);
        }

        public void ResetStopWatch()
        {
            MembershipUserR user = GetUser();
            // Store the reset, then notify the other connections.
            _trackTimeRecordService.ResetStopWatch(user.UserProviderKey);
            SendStopWatchReset(user.UserProviderKey, Context.ConnectionId);
        }

        public void SetSeconds(int seconds)
        {
            MembershipUserR user = GetUser();
            // The stored seconds and the broadcast seconds are the same value the client passed
            // in.
            _trackTimeRecordService.SetSeconds(user.UserProviderKey, seconds);
            SetSeconds(user.UserProviderKey, seconds, Context.ConnectionId);
        }

        public void LinkTicket(string ticketREF)
        {
            MembershipUserR user = GetUser();
            // Unlike the other hub methods, this one records nothing through the service. It only
            // relays ticketREF to the user's other connections.
            SendLinkTicket(user.UserProviderKey, ticketREF, Context.ConnectionId);
        }
    }
}
