/*
 * Builds a per-customer report of how many tickets each customer created in every month of one
 * calendar year, plus a yearly total. The method composes a single LINQ projection over the
 * customers set, with each month as a correlated count over tickets, and hands back the query
 * unexecuted so callers can filter, sort or page it before it runs.
 */
using System;
using System.Linq;
using System.Data.Entity;
using Z.EntityFramework.Plus;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Repository;


namespace Requestor.Infrastructure.Repository.EF
{
	public partial class CustomerRepository: GenericRepository<Customer>, ICustomerRepository
	{
		/// <summary>
		/// Returns one row per customer, including customers with no tickets, whose counts are all
		/// zero; nothing is queried until the result is enumerated.
		/// </summary>
		public IQueryable<CustomersMonthsItem> ReportCustomersMonths (int year)
		{
			// December and the yearly total need an upper bound of January 1 of the following
			// year, so year 5 gives a bound at the start of year 6.
			var yearNext = year + 1;
			
			// Each month is a half-open range from its first day up to the next month's first day,
			// so a ticket falls in exactly one bucket and Total equals M1 through M12 summed.
			var data = context.Customers
				.Select (c => new CustomersMonthsItem 
				{
					Id = c.Id,
					Customer = c.Name,
					M1 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 1, 1) &&
						t.CreatedUTC < new DateTime (year, 2, 1)).Count (),
					M2 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 2, 1) &&
						t.CreatedUTC < new DateTime (year, 3, 1)).Count (),
					M3 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 3, 1) &&
						t.CreatedUTC < new DateTime (year, 4, 1)).Count (),
					M4 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 4, 1) &&
						t.CreatedUTC < new DateTime (year, 5, 1)).Count (),
					M5 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 5, 1) &&
						t.CreatedUTC < new DateTime (year, 6, 1)).Count (),
					M6 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 6, 1) &&
						t.CreatedUTC < new DateTime (year, 7, 1)).Count (),
					M7 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 7, 1) &&
						t.CreatedUTC < new DateTime (year, 8, 1)).Count (),
					M8 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 8, 1) &&
						t.CreatedUTC < new DateTime (year, 9, 1)).Count (),
					M9 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 9, 1) &&
						t.CreatedUTC < new DateTime (year, 10, 1)).Count (),
					M10 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 10, 1) &&
						t.CreatedUTC < new DateTime (year, 11, 1)).Count (),
					M11 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 11, 1) &&
						t.CreatedUTC < new DateTime (year, 12, 1)).Count (),
					M12 = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 12, 1) &&
						t.CreatedUTC < new DateTime (yearNext, 1, 1)).Count (),
					Total = context.Tickets.Where (t => t.CustomerId == c.Id && 
						t.CreatedUTC >= new DateTime (year, 1, 1) &&
						t.CreatedUTC < new DateTime (yearNext, 1, 1)).Count ()
				});
			
			return data;
		}
	}
}
