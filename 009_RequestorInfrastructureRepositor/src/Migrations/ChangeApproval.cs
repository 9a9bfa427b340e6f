/*
 * Adds PreparationDone and Testing flags to approvals and replaces the boolean AtTheEndOfSolution
 * on ticket approvals with an integer StartWorkflowPhase. Up fills the new columns from existing
 * data before dropping the old one, while Down only restores the schema.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Enumerations;
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChangeApproval : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Approvals", "PreparationDone", c => c.Boolean(nullable: false));
            AddColumn("dbo.Approvals", "Testing", c => c.Boolean(nullable: false));
            AddColumn("dbo.TicketApprovals", "StartWorkflowPhase", c => c.Int(nullable: false));

            // Only approvals with both BeginToSolve and Changes set get PreparationDone, and
            // Testing keeps the value it was added with.
            Sql("UPDATE dbo.Approvals SET PreparationDone = 1 WHERE BeginToSolve = 1 AND Changes = 1");

            // Update Ticket approvals
            var ticketApprovalsSql = $@"UPDATE Approval
SET Approval.StartWorkflowPhase = {(int)Requestor.Domain.Model.Enumerations.ApprovalStartWorkflowPhaseEnum.Beginning} 
FROM dbo.TicketApprovals AS Approval
INNER JOIN dbo.Tickets AS Ticket
ON Approval.TicketId = Ticket.Id
WHERE Approval.AtTheEndOfSolution = 0 AND Ticket.TicketType != {(int)Requestor.Domain.Model.Enumerations.TicketTypeEnum.ServiceRequest}";

            // Approvals not at the end of solution start at Beginning unless their ticket is a
            // service request.
            Sql(ticketApprovalsSql);

            var ticketApprovalsSqlServiceRequest = $@"UPDATE Approval
SET Approval.StartWorkflowPhase = {(int)Requestor.Domain.Model.Enumerations.ApprovalStartWorkflowPhaseEnum.Preparation} 
FROM dbo.TicketApprovals AS Approval
INNER JOIN dbo.Tickets AS Ticket
ON Approval.TicketId = Ticket.Id
WHERE Approval.AtTheEndOfSolution = 0 AND Ticket.TicketType = {(int)Requestor.Domain.Model.Enumerations.TicketTypeEnum.ServiceRequest}";

            // Service-request tickets with approvals not at the end of solution start at
            // Preparation instead.
            Sql(ticketApprovalsSqlServiceRequest);

            // Approvals at the end of solution map to Resolution regardless of ticket type.
            Sql($"UPDATE dbo.TicketApprovals SET StartWorkflowPhase = {(int)Requestor.Domain.Model.Enumerations.ApprovalStartWorkflowPhaseEnum.Resolution} WHERE AtTheEndOfSolution = 1");

            // This is dropped last because all three updates above read it.
            DropColumn("dbo.TicketApprovals", "AtTheEndOfSolution");
        }
        
        public override void Down()
        {
            // The column is re-added without its former values, and StartWorkflowPhase is dropped,
            // so phase information is not carried back.
            AddColumn("dbo.TicketApprovals", "AtTheEndOfSolution", c => c.Boolean(nullable: false));
            DropColumn("dbo.TicketApprovals", "StartWorkflowPhase");
            DropColumn("dbo.Approvals", "Testing");
            DropColumn("dbo.Approvals", "PreparationDone");
        }
    }
}
