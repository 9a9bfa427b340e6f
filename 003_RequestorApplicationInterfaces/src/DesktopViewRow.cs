/*
 * Counts the tickets a DesktopView shows a given user by passing the view id, user key, rights
 * flags and time zone to the ticket repository query.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public class CategoryItemRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public static class DesktopViewExtension
    {
        /// <summary>
        /// Resolved once when the class is first used, and every call shares that instance.
        /// </summary>
        private static ITicketRepository _ticketRepository = IoCWorker.Resolve<ITicketRepository>();
        public static int GetTicketsCount(this DesktopView desktopView, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo)
        {
            return _ticketRepository.QueryWithServiceAndRights(desktopView.ViewId, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo, archived: false).Count();
        }
    }
}
