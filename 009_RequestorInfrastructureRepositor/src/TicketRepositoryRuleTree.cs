/*
 * Turns a tree of view rules into one LINQ expression that filters ticket list rows, and collects
 * the ids of non-department services under a department at any depth. The predicate builder
 * recurses through child rules and threads the same ref collection and SLA flag through every
 * level, so all nested rules add to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Transactions;
using LinqKit;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using System.Dynamic;
using Z.EntityFramework.Plus;
using System.Data.Entity.SqlServer;
using System.Web;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        #region Private

        private Expression<Func<TicketListResult, bool>> CreatePredicateFromTree(List<ViewRule> viewRules, string userProviderKey, TimeZoneInfo userTimeZoneInfo, ref List<OperatorWithExpressionFunctionContainer> collectionForBuildPredicate, ref bool conditionHasSomeSLARule)
        {
            Expression<Func<TicketListResult, bool>> predicate;
            // The seed is the identity for the first rule's operator: true for AND, false for OR.
            // For rules A (AND) then B (OR), the result is (true && A) || B.
            if (!viewRules.Any() || viewRules.First().IsAND)
            {
                predicate = x => true;
            }
            else
            {
                predicate = x => false;
            }

            foreach (ViewRule viewRule in viewRules)
            {
                // Each rule's own condition comes from PreparePredicate, which also receives the
                // shared ref state.
                Expression<Func<TicketListResult, bool>> viewRulePredicate = PreparePredicate(viewRule, userProviderKey, userTimeZoneInfo, ref collectionForBuildPredicate, ref conditionHasSomeSLARule);

                if (viewRule.Children != null && viewRule.Children.Any())
                {
                    Expression<Func<TicketListResult, bool>> childPredicate = CreatePredicateFromTree(viewRule.Children.ToList(), userProviderKey, userTimeZoneInfo, ref collectionForBuildPredicate, ref conditionHasSomeSLARule);
                    // Children are combined with their parent using the first child's IsAND flag;
                    // the children's own predicate is seeded with that same operator.
                    if (viewRule.Children.First().IsAND)
                    {
                        viewRulePredicate = PredicateBuilder.And(viewRulePredicate.Expand(), childPredicate.Expand());
                    }
                    else
                    {
                        viewRulePredicate = PredicateBuilder.Or(viewRulePredicate.Expand(), childPredicate.Expand());
                    }
                }

                PredicateOperator predicateOperator = viewRule.IsAND ? PredicateOperator.And : PredicateOperator.Or;
                // Expand inlines the nested expressions so that Entity Framework can translate the
                // combined predicate into SQL.
                predicate = PredicateBuilder.Extend(predicate.Expand(), viewRulePredicate.Expand(), predicateOperator);
            }
            return predicate;
        }
        #endregion

        private List<int> GetDepartmentServicesInDepth(int departmentId)
        {
            var departmentServices = context.Services.Where(x=>x.ParentId == departmentId && !x.IsDepartment && !x.Deleted).Select(x=>x.Id).ToList();

            // Sub-departments contribute only their services, not their own ids, and deleted
            // entries are skipped at every level.
            foreach (int s in context.Services.Where(x => x.ParentId == departmentId && x.IsDepartment && !x.Deleted).Select(x=>x.Id)) 
            {
                departmentServices.AddRange(GetDepartmentServicesInDepth(s));
            }

            return departmentServices;
        }
    }
}
