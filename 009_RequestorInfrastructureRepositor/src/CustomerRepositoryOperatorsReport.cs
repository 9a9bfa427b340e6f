/*
 * Adds reporting, bulk import and photo access to the customer repository, all working on the
 * shared inherited context. The report only builds a query. BulkInsert saves at once. UpdatePhoto
 * only changes the tracked entity, so the image is written when that context is next saved.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
    {
        /// <summary>
        /// The caller's filter runs first, and then tickets are joined to their customer. Tickets
        /// with no SolverKey are dropped, and one row is produced per customer and solver name. For
        /// example, a customer whose solver has 2 incidents and 1 service request gives
        /// Incidents=2, ServiceRequests=1 and Total=3. Total counts every ticket in the group,
        /// whatever its type.
        /// </summary>
        public IQueryable<CustomersOperatorsItem> ReportCustomersOperators(Expression<System.Func<Ticket, bool>> whereClause)
        {
            var dss = context.Tickets.Where(whereClause)
                .Join(context.Customers, t => t.CustomerId, c => c.Id, (t, c) => new {t, c})
                .Where(h => h.t.SolverKey != null)
                .GroupBy(g => new {g.c.Id, Name = g.c.Name, SolverFullName = g.t.SolverFullName},
                    h => h.t,
                    (g, h) => new CustomersOperatorsItem
                    {
                        Id = g.Id,
                        Customer = g.Name,
                        SolverFullName = g.SolverFullName,
                        EndUserTickets = h.Count(x => x.TicketType == TicketTypeEnum.EndUserTicket),
                        Incidents = h.Count(x => x.TicketType == TicketTypeEnum.Incident),
                        ServiceRequests = h.Count(x => x.TicketType == TicketTypeEnum.ServiceRequest),
                        Total = h.Count()
                    });

            // The query is deferred and runs only when enumerated, so the context must still be
            // alive at that point.
            return dss;
        }

        public void BulkInsert(List<Customer> newImportCustomers)
        {
            context.Customers.AddRange(newImportCustomers);
            // A single SaveChanges writes the whole list.
            context.SaveChanges();
        }

        public void UpdatePhoto(int id, byte[] image)
        {
            var customer = Get(id);
            // This method does not call SaveChanges itself.
            customer.Image = image;
        }

        public byte[] GetPhoto(int id)
        {
            var customer = Get(id);
            // Returns null when Get finds no customer.
            return customer?.Image;
        }
    }
}
