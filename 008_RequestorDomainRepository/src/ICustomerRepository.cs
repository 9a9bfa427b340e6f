/*
 * Customer data access with four ticket reports, bulk import and photo storage. Three reports take
 * an Expression over Ticket, so a LINQ provider can translate the predicate into the query instead
 * of running it in memory; the months report takes only a year. Each report returns a deferred
 * IQueryable of a flat row type keyed by customer Id and name, so callers can still sort or page
 * before execution. Photos travel as raw byte arrays by customer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    /// <summary>
    /// Summary row; Last and SlaHandledRatio are nullable, so a customer can appear with neither
    /// value set and callers must handle null.
    /// </summary>
    public class CustomersSummaryItem
    {
        public int Id { get; set; }

        public string Customer { get; set; }

        public int EndUserTickets { get; set; }

        public int Incidents { get; set; }

        public int ServiceRequests { get; set; }

        public int Total { get; set; }

        public DateTime? Last { get; set; }

        public double? SlaHandledRatio { get; set; }
    }

    /// <summary>
    /// Twelve numbered int columns plus Total per customer, returned by ReportCustomersMonths for
    /// the year it receives.
    /// </summary>
    public class CustomersMonthsItem
    {
        public int Id { get; set; }

        public string Customer { get; set; }

        public int M1 { get; set; }
        public int M2 { get; set; }
        public int M3 { get; set; }
        public int M4 { get; set; }
        public int M5 { get; set; }
        public int M6 { get; set; }
        public int M7 { get; set; }
        public int M8 { get; set; }
        public int M9 { get; set; }
        public int M10 { get; set; }
        public int M11 { get; set; }
        public int M12 { get; set; }

        public int Total { get; set; }
    }

    /// <summary>
    /// Per-customer counts split across six source columns plus Total.
    /// </summary>
    public class CustomersSourcesItem
    {
        public int Id { get; set; }

        public string Customer { get; set; }

        public int Web { get; set; }
        public int Email { get; set; }
        public int OperatorPhoneCall { get; set; }
        public int OperatorEmail { get; set; }
        public int OperatorPersonally { get; set; }
        public int Portal { get; set; }

        public int Total { get; set; }
    }

    /// <summary>
    /// Unlike the summary row, carries a SolverFullName beside the customer.
    /// </summary>
    public class CustomersOperatorsItem
    {
        public int Id { get; set; }

        public string Customer { get; set; }

        public string SolverFullName { get; set; }
        
        public int EndUserTickets { get; set; }
        public int Incidents { get; set; }
        public int ServiceRequests { get; set; }

        public int Total { get; set; }
    }

    public interface ICustomerRepository : IGenericRepository<Customer>, IRepositoryBase
    {
        IQueryable<CustomersSummaryItem> ReportCustomersSummary(Expression<System.Func<Ticket, bool>> whereClause);

        IQueryable<CustomersMonthsItem> ReportCustomersMonths(int year);

        IQueryable<CustomersSourcesItem> ReportCustomersSources(Expression<System.Func<Ticket, bool>> whereClause);

        IQueryable<CustomersOperatorsItem> ReportCustomersOperators(Expression<System.Func<Ticket, bool>> whereClause);

        void BulkInsert(List<Customer> newImportCustomers);

        void UpdatePhoto(int id, byte[] image);

        byte[] GetPhoto(int id);
    }
}
