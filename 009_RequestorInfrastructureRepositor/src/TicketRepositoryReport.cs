/*
 * Builds the report query for tickets. It first limits tickets to those the user may see, then
 * projects each one into a TicketListResult that carries its read state, vote count, time totals,
 * tags and products. When view rules are given, they are turned into one predicate and applied as
 * a filter. If building the predicate asks for in-memory evaluation, the query is run at that
 * point and the filter is applied to the loaded list.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using LinqKit;
using LinqKit.Core;
using System.Data.SqlClient;
using System.Data;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Ticket repository
    /// </summary>
    /// <seealso cref="Requestor.Infrastructure.Repository.EF.GenericRepository&lt;Requestor.Domain.Model.Entities.Ticket&gt;" />
    /// <seealso cref="Requestor.Domain.Repository.ITicketRepository" />
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        /// <summary>
        /// Queries for report, with provided ViewRules
        /// </summary>
        /// <param name="viewRules">The view rules.</param>
        /// <param name="userProviderKey">The user provider key.</param>
        /// <param name="isOperator">if set to <c>true</c> [is operator].</param>
        /// <param name="isSuperOperator">if set to <c>true</c> [is super operator].</param>
        /// <param name="userTimeZoneInfo">The user time zone information.</param>
        /// <returns></returns>
        public IQueryable<TicketListResult> QueryForReport(List<ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo)
        {
            // The rights filter is applied before the projection, so every aggregate and rule
            // below only sees tickets this user is allowed to view.
            var ticketsUserCanSee = dbSet.Where(WhereRights(userProviderKey, isOperator, isSuperOperator));

            // The projection is deferred, so nothing runs against the database until the result is
            // enumerated or the in-memory branch below forces it.
            var query = (from m in ticketsUserCanSee
                         select new TicketListResult
                         {
                             ticket = m,
                             unread = !m.TicketReads.Any(x => x.UserProviderKey == userProviderKey),
                             votesCount = m.TicketVotes.Count(),
                             trackTimeSumInSeconds = m.TrackTimeRecords.Sum(x => x.DurationInSeconds),
                             taskTrackTimeSumInSeconds = (long?)m.Tasks.Sum(x => x.TaskTrackTimeRecords.Sum(y => y.DurationInSeconds)),
                             ticketTags = m.TicketTags.ToList(),
                             userAndCustomerTags = context.Tags.Where(wh => wh.Customers.Any(customer => customer.CustomerId == m.CustomerId) || wh.Users.Any(user => user.UserProviderKey == m.SubmitterKey)).ToList(),
                             products = m.ProductItems.Select(s => s.Product).Select(s => new ProductForTicketListResult { Id = s.Id, Name = s.Name }).Distinct().ToList(),
                             productsCategories = m.ProductItems.Where(w => w.Product.ProductCategoryId.HasValue).Select(s => new ProductCategoryForTicketListResult { Id = s.Product.ProductCategoryId, Name = s.Product.ProductCategory.Name }).Distinct().ToList()
                         }
                       );

            var operatorsWithFunctions = new List<OperatorWithExpressionFunctionContainer>();

            // A null or empty rule list returns the rights-limited projection without any further
            // filter.
            if (viewRules != null && viewRules.Count > 0)
            {

                var inMemorySorted = false;

                var predicate = CreatePredicateFromTree(viewRules, userProviderKey, userTimeZoneInfo, ref operatorsWithFunctions, ref inMemorySorted);

                // ToList loads every visible ticket with its projections, and the predicate then
                // runs as LINQ to Objects over that list.
                if (inMemorySorted)
                    query = query.ToList().AsQueryable();

                // AsExpandable and Expand from LinqKit inline nested expression calls, so the
                // predicate can be applied as one plain expression.
                query = query.AsExpandable().Where(predicate.Expand());
            }
            // The result stays an IQueryable, so callers can still add sorting or paging to it.
            return query;
        }
    }
}
