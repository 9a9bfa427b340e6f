/*
 * Builds ticket list queries restricted by a stored view. The first overload loads the view's
 * top-level rules (those with no parent rule) and its base ticket set, then hands both to the
 * second overload. That overload starts from the rights- and archive-filtered ticket query and,
 * when rules exist, combines them into one predicate and applies it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using LinqKit.Core;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Repository for accessing, modify, create and delete tickets.
    /// </summary>
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        #region Public Members
        public IQueryable<TicketListResult> QueryWithServiceAndRights(int viewId, String userProviderKey,
            bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived)
        {
            //Id übergeben. Anhand der Id am View die Records heraus holen. 
            //ViewRule holen und Records des Views einschränken.

            var view = (from x in context.Views
                        where x.ViewId == viewId
                        select x.ViewRules).SelectMany(x => x).Where(x => x.ParentViewRuleId == null).ToList();

            // If no view has this id, the rule list is empty and the base ticket set is the enum's
            // default value.
            var baseTicketSet = (from x in context.Views
                                 where x.ViewId == viewId
                                 select x.BaseTicketSet).FirstOrDefault();

            return QueryWithServiceAndRights(view, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo, archived, baseTicketSet);
        }

        public IQueryable<TicketListResult> QueryWithServiceAndRights(List<ViewRule> viewRules, string userProviderKey,
            bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived, BaseTicketSetEnum baseTicketSet)
        {
            var tickets = QueryWithServiceAndRights(userProviderKey, isOperator, isSuperOperator, archived, baseTicketSet);
            List<OperatorWithExpressionFunctionContainer> ctList = new List<OperatorWithExpressionFunctionContainer>();

            // A null or empty rule list returns the base query with no extra filter.
            if (viewRules != null && viewRules.Any())
            {
                bool hasGroupBy = false;
                Expression<Func<TicketListResult, bool>> viewRuleExpression = CreatePredicateFromTree(viewRules, userProviderKey, userTimeZoneInfo, ref ctList, ref hasGroupBy);
                // With a grouping rule, AsEnumerable loads the tickets into memory and the
                // predicate runs as LINQ to Objects. Otherwise AsExpandable keeps the query
                // translatable, so the expanded predicate becomes part of the database query.
                if (hasGroupBy)
                    tickets = tickets.AsEnumerable().AsQueryable().Where(viewRuleExpression.Expand());
                else
                    tickets = tickets.AsExpandable().Where(viewRuleExpression.Expand());
            }
            return tickets;
        }
        #endregion
    }
}
