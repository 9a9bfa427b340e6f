/*
 * Removes the view rules, ticket conditions, automation event actions and report conditions that
 * hang off a category, each through the shared context field.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
	public class CategoryRepository : GenericRepository<Category>, ICategoryRepository
	{
		public void DeleteDependences(Category category)
		{
			// Each collection is copied with ToList first, because removing an entity from the
			// context can change the navigation collection while it is being enumerated.
			foreach (var vr in category.ViewRules.ToList())
			{
				context.ViewRules.Remove(vr);
			}
			foreach (var tc in category.TicketConditions.ToList())
			{
				context.TicketConditions.Remove(tc);
			}
			foreach (var ac in category.AutomationEventActions.ToList())
			{
				context.AutomationEventActions.Remove(ac);
			}
			foreach (var rc in category.ReportConditions.ToList())
			{
				context.ReportConditions.Remove(rc);
			}
		}
	}
}
