    /*
     * Builds a report query with one row per customer, counting that customer's tickets by source.
     * Every count first applies the caller's ticket filter, so all columns describe the same set
     * of tickets.
     */
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using LinqKit;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Repository;

    namespace Requestor.Infrastructure.Repository.EF
    {
        public partial class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
        {
            /// <summary>
            /// The filter expression is reused inside each count, so a condition on dates or status
            /// narrows every column alike.
            /// </summary>
            public IQueryable<CustomersSourcesItem> ReportCustomersSources(Expression<Func<Ticket, bool>> whereClause)
            {

                // Each customer yields a row even with no matching tickets, getting zeros; each
                // count is a correlated subquery on the customer's id.
                var c = from customer in this.context.Customers
                        select new CustomersSourcesItem()
                        {
                            // Total counts matching tickets of any source, so a customer with two
                            // Web and one Email ticket gets 2, 1 and Total 3.
                            Id = customer.Id,
                            Customer = customer.Name,
                            Web = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.Web).Count(),
                            Email = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.Email).Count(),
                            OperatorPhoneCall = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.OperatorPhoneCall).Count(),
                            OperatorEmail = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.OperatorEmail).Count(),
                            OperatorPersonally = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.OperatorPersonally).Count(),
                            Portal = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id && t.TicketSource == TicketSourceEnum.Portal).Count(),
                            Total = this.context.Tickets.Where(whereClause).Where(t => t.CustomerId == customer.Id).Count()
                        };

                // The query is returned unexecuted, so callers can still sort or page it.
                return c;
            }



        }
    }
