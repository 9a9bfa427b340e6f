/*
 * Pairs a Customer entity with plain integer fields for user, ticket, opened-ticket and
 * closed-ticket counts.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class CustomerAndUsersCount
    {
        public Customer Customer;
        public int UsersCount;
        public int TicketsCount;
        public int NumberOfOpenedTickets;
        public int NumberOfClosedTickets;
    }
}
