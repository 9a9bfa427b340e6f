/*
 * Builds a per-customer report of ticket counts and an incident SLA ratio. Each customer row is
 * filled by separate ticket subqueries, all filtered by the same caller-supplied predicate. The
 * result is a deferred query that runs only when enumerated.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
    {
        /// <summary>
        /// The whereClause is applied to every subquery, so counts, latest creation time and ratio
        /// all describe the same filtered ticket set.
        /// </summary>
        public IQueryable<CustomersSummaryItem> ReportCustomersSummary(Expression<Func<Ticket, bool>> whereClause)
        {
            // An incident counts as breached when it has a solver and a deadline, and was either
            // solved after the deadline or is unsolved with the current time past it. For example,
            // 10 incidents with 3 breached gives (10 - 3) / 10 = 0.7. Zero incidents yields null
            // instead of dividing by zero.
            return context.Customers.Select(c => new CustomersSummaryItem()
            {
                Id = c.Id,
                Customer = c.Name,
                EndUserTickets = context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.EndUserTicket).Count(),
                Incidents = context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.Incident).Count(),
                ServiceRequests = context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.ServiceRequest).Count(),
                Total = context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id).Count(),
                Last = context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id).Select(t => t.CreatedUTC).Max(),
                SlaHandledRatio =
                    context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.Incident).Count() != 0 ?
                    (double?)(((double)context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.Incident).Count() -
                    context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.Incident && t.SolverKey != null && t.DeadlineUTC != null &&
                    (t.MarkedAsSolvedUTC != null && t.MarkedAsSolvedUTC > t.DeadlineUTC || t.MarkedAsSolvedUTC == null && DateTime.UtcNow > t.DeadlineUTC)).Count()) / context.Tickets.Where(whereClause).Where(t => t.CustomerId == c.Id && (int)t.TicketType == (int)TicketTypeEnum.Incident).Count())
                    : (double?)null
            });
        }
    }
}
