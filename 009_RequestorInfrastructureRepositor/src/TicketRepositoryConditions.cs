/*
 * Turns stored SLA goal and priority conditions into LINQ expression predicates and runs them
 * against the EF context's Tickets set. Conditions flagged IsAND are joined into one conjunction,
 * the rest into one disjunction, and the two are ANDed together, with LinqKit's PredicateBuilder
 * and AsExpandable making the combined tree translatable. DoesTicketMeetSlaGoal applies such a
 * filter to one ticket id, while QueryTicketsForPriority returns a composable query of open
 * tickets. DoesTicketHitView and GetTicketsForAutomationEvent instead filter queries from
 * QueryWithServiceAndRights and Query() by ticket id or automation run history.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using LinqKit.Core;
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        /// <summary>
        /// Returns true only when the ticket exists and passes every AND condition of the goal and,
        /// if any OR conditions exist, at least one of them. Conditions lacking the value their
        /// field needs add no filter, so a goal with no usable conditions matches any existing
        /// ticket. Example: TicketType Is A (AND), Source Is S1 (OR), Source Is S2 (OR) becomes
        /// type == A &amp;&amp; (source == S1 || source == S2).
        /// </summary>
        public bool DoesTicketMeetSlaGoal(int ticketId, SlaGoal slaGoal)
        {
            // SLA goal evaluation with OR operator treated differently
            // First we evaluate filter
            var conditions = slaGoal.SlaGoalConditions.ToList();
            var wheresAND = new List<Expression<Func<Ticket, bool>>>();
            var wheresOR = new List<Expression<Func<Ticket, bool>>>();
            foreach (var condition in conditions)
            {
                // IsAND false sends the condition to the OR group; the same switch then builds the
                // predicate either way.
                var wheres = condition.IsAND ? wheresAND : wheresOR;
                switch (condition.ConditionField)
                {
                    case SlaGoalConditionFieldEnum.TicketType:
                        if (condition.IntValue.HasValue)
                        {
                            // The int is cast to the enum and copied into a local, which the
                            // lambda captures and EF sends as a query parameter. Any operator
                            // other than Is takes the else branch and becomes a != test.
                            var ticketType = (TicketTypeEnum) condition.IntValue.Value;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.TicketType == ticketType);
                            }
                            else
                            {
                                wheres.Add(x => x.TicketType != ticketType);
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.TicketSummaryState:
                        if (condition.IntValue.HasValue)
                        {
                            var ticketSummaryState = (TicketSummaryStateEnum) condition.IntValue.Value;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.TicketSummaryState == ticketSummaryState);
                            }
                            else
                            {
                                wheres.Add(x => x.TicketSummaryState != ticketSummaryState);
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.Source:
                        if (condition.IntValue.HasValue)
                        {
                            var ticketSource = (TicketSourceEnum) condition.IntValue.Value;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.TicketSource == ticketSource);
                            }
                            else
                            {
                                wheres.Add(x => x.TicketSource != ticketSource);
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.TicketService:
                        // There is no HasValue check here, so a condition without IntValue still
                        // adds a filter that compares ServiceId with null.
                        var serviceId = condition.IntValue;
                        if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                        {
                            wheres.Add(x => x.ServiceId == serviceId);
                        }
                        else
                        {
                            wheres.Add(x => x.ServiceId != serviceId);
                        }
                        break;
                    case SlaGoalConditionFieldEnum.TicketClient:
                        if (condition.StringValue != null)
                        {
                            var submitter = condition.StringValue;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.SubmitterKey == submitter);
                            }
                            else
                            {
                                wheres.Add(x => x.SubmitterKey != submitter);
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.TicketOperator:
                        // SpecialValue is checked before StringValue, so once a special value is
                        // set the solver key string never becomes a filter.
                        if (condition.SpecialValue.HasValue)
                        {
                            // Only EMPTY_VALUE is handled. Any other special value adds no
                            // filter, and StringValue is then ignored.
                            if (condition.SpecialValue.Value == TicketConditionSpecialValueEnum.EMPTY_VALUE)
                            {
                                if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                                {
                                    // EMPTY_VALUE means the ticket has no solver.
                                    wheres.Add(x => x.SolverKey == null);
                                }
                                else
                                {
                                    // IsNot with EMPTY_VALUE keeps only tickets that have some
                                    // solver assigned.
                                    wheres.Add(x => x.SolverKey != null);
                                }
                            }
                        }
                        else if (condition.StringValue != null)
                        {
                            var solver = condition.StringValue;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.SolverKey == solver);
                            }
                            else
                            {
                                wheres.Add(x => x.SolverKey != solver);
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.Customer:
                        // Like the service case, a null IntValue is kept and compared with
                        // CustomerId as null.
                        var customerId = condition.IntValue;
                        if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                        {
                            wheres.Add(x => x.CustomerId == customerId);
                        }
                        else
                        {
                            wheres.Add(x => x.CustomerId != customerId);
                        }
                        break;
                    case SlaGoalConditionFieldEnum.CustomerGroup:
                        if (condition.IntValue.HasValue)
                        {
                            var customerGroupId = condition.IntValue.Value;
                            if (condition.ConditionOperator == SlaGoalConditionOperatorEnum.Is)
                            {
                                // Matches when the ticket's customer belongs to the group; the
                                // IsNot form negates Any, so a customer with no groups at all
                                // passes IsNot.
                                wheres.Add(x => x.Customer.CustomerGroups.Any(y => y.Id == customerGroupId));
                            }
                            else
                            {
                                wheres.Add(x => !x.Customer.CustomerGroups.Any(y => y.Id == customerGroupId));
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.Priority:
                        if (condition.IntValue.HasValue)
                        {
                            // All priority branches look only at the ticket priority entry for
                            // condition.PriorityId; a ticket without such an entry fails every
                            // operator, IsNot included. Operators other than the four below add no
                            // filter.
                            switch (condition.ConditionOperator)
                            {
                                case SlaGoalConditionOperatorEnum.Is:
                                    // The effective value depends on the priority type: a simple
                                    // priority stores PriorityValueId on the ticket entry, while a
                                    // matrix priority takes it from the matrix record whose
                                    // urgency and impact equal the ticket's.
                                    wheres.Add(x => x.TicketPriorities.Any(y =>
                                            y.PriorityId == condition.PriorityId &&
                                            ((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValueId == condition.IntValue) ||
                                            (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z =>
                                                z.PriorityValueId == condition.IntValue &&
                                                z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                z.PriorityImpactId == y.PriorityImpactId)))
                                    ));
                                    break;
                                case SlaGoalConditionOperatorEnum.IsNot:
                                    // Tests inequality inside the same Any, so for matrix
                                    // priorities a ticket passes when a matrix record for its
                                    // urgency and impact carries a different value.
                                    wheres.Add(x => x.TicketPriorities.Any(y =>
                                            y.PriorityId == condition.PriorityId &&
                                            ((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValueId != condition.IntValue) ||
                                            (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z =>
                                                 z.PriorityValueId != condition.IntValue &&
                                                 z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                 z.PriorityImpactId == y.PriorityImpactId)))
                                    ));
                                    break;
                                case SlaGoalConditionOperatorEnum.IsGreaterThan:
                                    // Ordering uses PriorityValue.Index, and a smaller Index
                                    // counts as greater. Example: target value Index 2 and ticket
                                    // value Index 1 gives 1 < 2, so the ticket matches. The
                                    // leading Any makes sure the target value belongs to this
                                    // priority before its Index is read, and the matrix branch
                                    // first checks that a record for the ticket's urgency and
                                    // impact exists.
                                    wheres.Add(x => x.TicketPriorities.Any(y =>
                                            y.PriorityId == condition.PriorityId &&
                                            y.Priority.PriorityValues.Any(z => z.Id == condition.IntValue) &&
                                            (
                                                (y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && 
                                                y.PriorityValue != null && y.PriorityValue.Index < y.Priority.PriorityValues.FirstOrDefault(p => p.Id == condition.IntValue).Index) ||
                                                (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix &&
                                                y.Priority.PriorityMatrixRecords.Any(z =>
                                                    z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                    z.PriorityImpactId == y.PriorityImpactId) &&
                                                y.Priority.PriorityMatrixRecords.FirstOrDefault(z =>
                                                    z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                    z.PriorityImpactId == y.PriorityImpactId).PriorityValue.Index < y.Priority.PriorityValues.FirstOrDefault(p => p.Id == condition.IntValue).Index))
                                    ));
                                    break;
                                case SlaGoalConditionOperatorEnum.IsLessThan:
                                    // Mirror of IsGreaterThan with the Index test reversed.
                                    // Example: target Index 2 and ticket value Index 3 gives 3 >
                                    // 2, so the ticket counts as lower priority and matches.
                                    wheres.Add(x => x.TicketPriorities.Any(y =>
                                            y.PriorityId == condition.PriorityId &&
                                            y.Priority.PriorityValues.Any(z => z.Id == condition.IntValue) &&
                                            (
                                                (y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && 
                                                y.PriorityValue != null && y.PriorityValue.Index > y.Priority.PriorityValues.FirstOrDefault(p => p.Id == condition.IntValue).Index) ||
                                                (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix &&
                                                y.Priority.PriorityMatrixRecords.Any(z =>
                                                    z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                    z.PriorityImpactId == y.PriorityImpactId) &&
                                                y.Priority.PriorityMatrixRecords.FirstOrDefault(z =>
                                                    z.PriorityUrgencyId == y.PriorityUrgencyId &&
                                                    z.PriorityImpactId == y.PriorityImpactId).PriorityValue.Index > y.Priority.PriorityValues.FirstOrDefault(p => p.Id == condition.IntValue).Index))
                                    ));
                                    break;
                            }
                        }
                        break;
                    case SlaGoalConditionFieldEnum.Category:
                        if (condition.IntValue.HasValue)
                        {
                            // Only Is and IsNot are handled for categories; other operators leave
                            // the ticket unfiltered by category.
                            switch (condition.ConditionOperator)
                            {
                                case SlaGoalConditionOperatorEnum.Is:
                                    // The category item must belong to the condition's category,
                                    // and that category must either list no services, which means
                                    // it applies to all, or list the ticket's service. The item's
                                    // Id must also equal IntValue.
                                    wheres.Add(x => 
                                        x.CategoryItems.Any(y => 
                                            y.CategoryId == condition.CategoryId && 
                                            (!y.Category.Services.Any() || y.Category.Services.Any(s => s.Id == x.ServiceId)) && 
                                            y.Id == condition.IntValue));
                                    break;
                                case SlaGoalConditionOperatorEnum.IsNot:
                                    // IsNot still needs an item of the same category valid for the
                                    // ticket's service, just with another Id, so a ticket with no
                                    // item in that category does not match.
                                    wheres.Add(x =>
                                        x.CategoryItems.Any(y =>
                                            y.CategoryId == condition.CategoryId &&
                                            (!y.Category.Services.Any() || y.Category.Services.Any(s => s.Id == x.ServiceId)) &&
                                            y.Id != condition.IntValue));
                                    break;
                            }
                        }
                        break;
                }
            }

            // The AND builder is seeded with true so that ANDing zero expressions matches every
            // ticket. The OR builder is seeded with false, so an empty OR would match none, which
            // is why its use below depends on wheresOR.Count.
            var and = PredicateBuilder.New<Ticket>(true);
            var or = PredicateBuilder.New<Ticket>(false);
            foreach (var expr in wheresAND)
            {
                and = and.And(expr);
            }
            IQueryable<Ticket> results;
            if (wheresOR.Count > 0)
            {
                foreach (var expr in wheresOR)
                {
                    or = or.Or(expr);
                }
                // Gives (all AND conditions) && (any OR condition).
                results = context.Tickets.Where(and.And(or));
            }
            else
            {
                results = context.Tickets.Where(and);
            }
            // AsExpandable lets LinqKit expand the composed predicate before EF translates it; Any
            // on the id runs one existence query in the database.
            return results.AsExpandable().Any(x => x.Id == ticketId);
        }

        /// <summary>
        /// Reuses the view query that QueryWithServiceAndRights builds for this user, rights, time
        /// zone and archive flag. Its rows expose the ticket through a ticket member, and the
        /// result only asks whether ticketId is among them.
        /// </summary>
        public bool DoesTicketHitView(int ticketId, int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, System.TimeZoneInfo userTimeZoneInfo, bool? archived)
        {

            var query = QueryWithServiceAndRights(viewId, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo, archived);
            return query.Where(x => x.ticket.Id == ticketId).Any();
        }

        public IQueryable<Ticket> QueryTicketsForPriority(int priorityId)
        {

            // Find returns null for an unknown id, and reading PriorityConditions on it would then
            // throw a NullReferenceException.
            var priority = context.Priorities.Find(priorityId);
            var wheresAND = new List<Expression<Func<Ticket, bool>>>();
            var wheresOR = new List<Expression<Func<Ticket, bool>>>();

            foreach (var condition in priority.PriorityConditions)
            {
                // Only the TicketType, Source, TicketService, TicketClient and Customer fields are
                // handled here; any other condition field adds no filter.
                var wheres = condition.IsAND ? wheresAND : wheresOR;
                switch (condition.ConditionField)
                {
                    case PriorityConditionFieldEnum.TicketType:
                        if (condition.IntValue.HasValue)
                        {
                            var tt = (TicketTypeEnum)condition.IntValue.Value;
                            // As in the SLA method, every operator other than Is becomes a !=
                            // comparison.
                            if (condition.ConditionOperator == PriorityConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.TicketType == tt);
                            }
                            else
                            {
                                wheres.Add(x => x.TicketType != tt);
                            }
                        }
                        break;
                    case PriorityConditionFieldEnum.Source:
                        if (condition.IntValue.HasValue)
                        {
                            var ts = (TicketSourceEnum)condition.IntValue.Value;
                            if (condition.ConditionOperator == PriorityConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.TicketSource == ts);
                            }
                            else
                            {
                                wheres.Add(x => x.TicketSource != ts);
                            }
                        }
                        break;
                    case PriorityConditionFieldEnum.TicketService:
                        // A null IntValue is not skipped and gives a comparison of ServiceId with
                        // null.
                        int? sId = condition.IntValue;
                        if (condition.ConditionOperator == PriorityConditionOperatorEnum.Is)
                        {
                            wheres.Add(x => x.ServiceId == sId);
                        }
                        else
                        {
                            wheres.Add(x => x.ServiceId != sId);
                        }
                        break;
                    case PriorityConditionFieldEnum.TicketClient:
                        if (condition.StringValue != null)
                        {
                            var sKey = condition.StringValue;
                            if (condition.ConditionOperator == PriorityConditionOperatorEnum.Is)
                            {
                                wheres.Add(x => x.SubmitterKey == sKey);
                            }
                            else
                            {
                                wheres.Add(x => x.SubmitterKey != sKey);
                            }
                        }
                        break;
                    case PriorityConditionFieldEnum.Customer:
                        // A null IntValue is likewise kept and compared with CustomerId.
                        int? cId = condition.IntValue;
                        if (condition.ConditionOperator == PriorityConditionOperatorEnum.Is)
                        {
                            wheres.Add(x => x.CustomerId == cId);
                        }
                        else
                        {
                            wheres.Add(x => x.CustomerId != cId);
                        }
                        break;
                }
            }

            // Same seeding as in the SLA method: true for the AND chain, false for the OR chain,
            // which is only applied when it holds at least one expression.
            var and = PredicateBuilder.New<Ticket>(true);
            var or = PredicateBuilder.New<Ticket>(false);
            foreach (var expr in wheresAND)
            {
                and = and.And(expr);
            }
            // Closed tickets are always excluded before the priority conditions are applied.
            IQueryable<Ticket> results = context.Tickets.Where(x => !x.Closed);
            if (wheresOR.Count > 0)
            {
                foreach (var expr in wheresOR)
                {
                    or = or.Or(expr);
                }
                // Here AsExpandable is called before Where, and the returned query is not
                // executed, so callers can keep composing it or enumerate it.
                results = results.AsExpandable().Where(and.And(or));
            }
            else
            {
                results = results.AsExpandable().Where(and);
            }
            // The IQueryable stays tied to this repository's context and must be enumerated while
            // that context is alive.
            return results;
        }

        public IQueryable<Ticket> GetTicketsForAutomationEvent(AutomationEvent automationEvent)
        {
            // Keeps non-archived tickets that have no scheduler run for this event and no run for
            // an event with StopProcessingOtherRules and a lower Index. Example: for an event with
            // Index 3, a run of a stopping event with Index 1 excludes the ticket, but a run of a
            // non-stopping event with Index 1 does not.
            return Query().Where(wh => !wh.Archived && ! wh.AutomationEventSchedulerRuns.Any(an => an.AutomationEventId == automationEvent.Id || (an.AutomationEvent.StopProcessingOtherRules && an.AutomationEvent.Index < automationEvent.Index)));
        }


    }
}
