/*
 * Finds the enabled approvals that apply to one ticket at one workflow phase, ordered by name. The
 * query runs on the inherited dbSet and looks the ticket up by id inside the same expression, so
 * the database resolves both. An approval matches through one of three initiator kinds: ticket
 * type plus service, selected custom form items, or configuration items. The phase flags then
 * filter the matches.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ApprovalRepository : GenericRepository<Approval>, IApprovalRepository
    {
        public IQueryable<Approval> GetApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
        {
            // The disabled check and the phase test apply to all three initiator branches. Only
            // the type and inventory branches also require a service match: AllServices, or the
            // ticket's ServiceId in Services. An inventory approval needs InventoryCategoryId;
            // with no ConfigurationItems, any ticket item in that category matches, otherwise the
            // ticket must share one of them. Example: a Change ticket with ServiceId 5 matches a
            // TypeAndService approval with Changes, Services {5} and Resolution only when the
            // phase is Resolution.
            var predicate = (from a in (from a in dbSet
                                        select new { a = a, t = context.Tickets.FirstOrDefault(x => x.Id == ticketId) })
                             where !a.a.Disabled
                                   && (a.a.ApprovalInitiator == ApprovalInitiatorEnum.TypeAndService
                                   && (
                                       (a.a.Incidents && a.t.TicketType == TicketTypeEnum.Incident)
                                       || (a.a.ServiceRequests && a.t.TicketType == TicketTypeEnum.ServiceRequest)
                                       || (a.a.Problems && a.t.TicketType == TicketTypeEnum.Problem)
                                       || (a.a.Changes && a.t.TicketType == TicketTypeEnum.Change)
                                   ) && (a.a.AllServices || (a.t.ServiceId.HasValue && a.a.Services.Select(x => x.Id).Contains(a.t.ServiceId.Value)))
                                   ||
                                   (a.a.ApprovalInitiator == ApprovalInitiatorEnum.CustomFormFieldItem
                                   && a.a.CustomFormFieldItems.Select(sl => sl.Id).Intersect(a.t.CustomFormFieldsData.Where(sl => sl.SelectedCustomFormFieldItemId.HasValue).Select(sl => sl.SelectedCustomFormFieldItemId.Value)).Any())
                                   ||
                                   (a.a.ApprovalInitiator == ApprovalInitiatorEnum.InventoryConfigurationItem
                                   && (
                                       a.a.InventoryCategoryId.HasValue && !a.a.ConfigurationItems.Any() && a.t.ConfigurationItems.Any(an => an.CategoryId == a.a.InventoryCategoryId.Value)
                                       ||
                                       a.a.InventoryCategoryId.HasValue && a.a.ConfigurationItems.Any() && a.t.ConfigurationItems.Any(an => a.a.ConfigurationItems.Any(ci => ci.Id == an.Id))
                                   ) && (a.a.AllServices || (a.t.ServiceId.HasValue && a.a.Services.Select(x => x.Id).Contains(a.t.ServiceId.Value)))))

                                   && ((a.a.BeginToSolve && startWorkflowPhase == ApprovalStartWorkflowPhaseEnum.Beginning) ||
                                        (a.a.Resolution && startWorkflowPhase == ApprovalStartWorkflowPhaseEnum.Resolution) ||
                                        (a.a.Testing && startWorkflowPhase == ApprovalStartWorkflowPhaseEnum.Testing) ||
                                        (a.a.PreparationDone && startWorkflowPhase == ApprovalStartWorkflowPhaseEnum.Preparation))
                             orderby a.a.Name
                             select a.a);
            // The query is returned unexecuted, so callers can compose it further before it
            // reaches the database.
            return predicate;
        }
    }
}
