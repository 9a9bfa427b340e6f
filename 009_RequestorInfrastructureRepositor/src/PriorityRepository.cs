/*
 * Removes priority-related entities from the inherited context, clearing the dependent rows that
 * refer to them along with them. The three Remove methods share one pattern: first the
 * AutomationEventActions of a priority value, urgency or impact, then the item itself.
 * DeleteDependences clears every listed collection that references a priority but leaves the
 * priority itself in place. Calls only mark entities as removed; the deletes reach the database
 * when the context's changes are saved.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;

namespace Requestor.Infrastructure.Repository.EF
{
    public class PriorityRepository : GenericRepository<Priority>, IPriorityRepository
    {
        /// <summary>
        /// ToList takes a snapshot, so the loop is not enumerating a navigation collection that
        /// Entity Framework changes as each action is removed.
        /// </summary>
        public void RemovePriorityValue(PriorityValue pv)
        {
            foreach (var i in pv.AutomationEventActions.ToList())
            {
                context.AutomationEventActions.Remove(i);
            }

            context.PriorityValues.Remove(pv);
        }

        public void RemovePriorityUrgency(PriorityUrgency pu)
        {
            foreach (var i in pu.AutomationEventActions.ToList())
            {
                context.AutomationEventActions.Remove(i);
            }

            context.PriorityUrgencies.Remove(pu);
        }

        public void RemovePriorityImpact(PriorityImpact pi)
        {
            foreach (var i in pi.AutomationEventActions.ToList())
            {
                context.AutomationEventActions.Remove(i);
            }

            context.PriorityImpacts.Remove(pi);
        }

        /// <summary>
        /// Removes only the matrix records; the Priority entity itself stays in the context.
        /// </summary>
        public void RemovePriorityMatrixRecords(Priority p)
        {
            p.PriorityMatrixRecords.ToList().ForEach(x => context.PriorityMatrixRecords.Remove(x));
        }

        /// <summary>
        /// Each collection is copied with ToList before removal, for the same reason as above. An
        /// empty collection removes nothing. The caller must remove the priority itself.
        /// </summary>
        public void DeleteDependences(Priority priority)
        {
            foreach (var i in priority.CustomColumns.ToList())
            {
                context.CustomColumns.Remove(i);
            }

            foreach (var i in priority.SlaGoalConditions.ToList())
            {
                context.SlaGoalConditions.Remove(i);
            }

            foreach (var i in priority.ViewRules.ToList())
            {
                context.ViewRules.Remove(i);
            }


            foreach (var i in priority.ReportColumns.ToList())
            {
                context.ReportColumns.Remove(i);
            }


            foreach (var i in priority.ReportConditions.ToList())
            {
                context.ReportConditions.Remove(i);
            }


            // Covers only actions linked to the priority itself; actions on its values, urgencies
            // and impacts need the Remove methods above.
            foreach (var i in priority.AutomationEventActions.ToList())
            {
                context.AutomationEventActions.Remove(i);
            }


            foreach (var i in priority.TicketConditions.ToList())
            {
                context.TicketConditions.Remove(i);
            }
        }
    }
}
