/*
 * Approval data access: generic CRUD plus a deferred IQueryable of approvals keyed by ticket id
 * and workflow start phase.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Repository
{
    public interface IApprovalRepository : IGenericRepository<Approval>, IRepositoryBase
    {
        IQueryable<Approval> GetApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);
    }
}
