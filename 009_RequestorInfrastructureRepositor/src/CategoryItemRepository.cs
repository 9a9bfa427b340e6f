/*
 * Marks for deletion the records that refer to a category item. These are found through its
 * navigation collections and through integer values matched within its category. Nothing is saved
 * here.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CategoryItemRepository : GenericRepository<CategoryItem>, ICategoryItemRepository
    {
        public void DeleteDependences(CategoryItem categoryItem)
        {
            // ToList copies the collection first, so removing entities does not alter the sequence
            // being iterated.
            foreach (var callSession in categoryItem.CallSessions.ToList())
            {
                context.CallSessions.Remove(callSession);
            }

            foreach (var serviceLayout in categoryItem.ServiceLayouts.ToList())
            {
                context.ServiceLayouts.Remove(serviceLayout);
            }

            foreach (var eventAction in categoryItem.AutomationEventActions.ToList())
            {
                context.AutomationEventActions.Remove(eventAction);
            }

            // These rows hold the item as a plain integer, so both the Id and the category must
            // match. An equal number under another category is left alone.
            foreach (var viewRuleValue in context.ViewRuleValues.Where(wh => wh.RuleValueInt == categoryItem.Id && wh.ViewRule.CategoryId == categoryItem.CategoryId).ToList())
            {
                context.ViewRuleValues.Remove(viewRuleValue);
            }

            foreach (var reportCondition in context.ReportConditions.Where(wh => wh.ValueInt == categoryItem.Id && wh.CategoryId == categoryItem.CategoryId).ToList())
            {
                context.ReportConditions.Remove(reportCondition);
            }

            foreach (var reportCondition in context.TicketConditionValues.Where(wh => wh.ValueInt == categoryItem.Id && wh.TicketCondition.CategoryId == categoryItem.CategoryId).ToList())
            {
                context.TicketConditionValues.Remove(reportCondition);
            }

            // SLA goal conditions keep the value in IntValue rather than ValueInt, and the
            // category on the condition row itself.
            foreach (var reportCondition in context.SlaGoalConditions.Where(wh => wh.IntValue == categoryItem.Id && wh.CategoryId == categoryItem.CategoryId).ToList())
            {
                context.SlaGoalConditions.Remove(reportCondition);
            }
        }
    }
}
