/*
 * Holds one ticket service, resolved through IoCWorker by a static field initializer and shared by
 * every caller. Also defines a nested set of boolean flags for which kinds of ticket replies and
 * messages a user may add.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using System.Web.Mvc;

namespace Requestor.Application.Core.Tickets
{
    public static class TicketStuff
    {
        public static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        public class UserCan
        {
            public bool CanAddReplyDependingOnTicketMessageAddingWhenInQueueBahavior;
            public bool CanAddPublicMessage;
            public bool CanAddPrivateMessage;
            public bool CanReplyAsSubmitter;
            public bool CanReplyViaOutboundEmail;
        }

        #region HistoryTools




        #endregion

    }
}
