/*
 * Contract for approval rules and the approvals they raise on tickets. Rules are stored with lists
 * of related service, group, customer, user and work position ids. Ticket approvals are started,
 * checked, voted on and deleted per ticket id, mostly scoped by ApprovalStartWorkflowPhaseEnum.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IApprovalService
    {
        List<Approval> GetAll();

        /// <summary>
        /// Takes the approval plus seven separate lists that name what it covers and who approves;
        /// UpdateApproval takes the same lists in the same order.
        /// </summary>
        void InsertApproval(Approval approval, List<int> servicesIds, ApprovalItemApproving approvalItemApproving, List<int> OperatorGroupsIds, List<int> InternalGroupsIds, List<int> CustomersIds, List<string> UsersProviderKeys, List<int> workPositions, List<ApprovalItemApprovingObject> approvingObjects);

        Approval GetApproval(int id);

        void UpdateApproval(Approval approval, List<int> servicesIds, ApprovalItemApproving approvalItemApproving, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds, List<string> usersProviderKeys, List<int> workPositions, List<ApprovalItemApprovingObject> approvingObjects);

        void DeleteApproval(int id);

        void InitiateTicketApprovals(Ticket ticket, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);

        bool ShoudBeApproved(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);

        void DeleteTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);

        void DeleteActiveTicketApprovals(int ticketId);

        List<TicketApproval> GetTicketApprovals(int ticketId);

        /// <summary>
        /// There are two overloads here, one taking only the ticket id and one also scoped to a
        /// workflow phase.
        /// </summary>
        bool ExistActiveTicketApprovals(int ticketId);
        bool ExistActiveTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);

        bool ExistActiveOrDeclinedTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase);

        void TicketApproveVote(string userProviderKey, int ticketApprovalId, bool approve, ActionInterfaceSourceEnum actionInterfaceSource);
    }
}
