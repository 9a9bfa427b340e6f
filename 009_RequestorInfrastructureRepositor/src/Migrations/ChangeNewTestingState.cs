/*
 * Adds a WfDisableChangeTestingState flag to services, false by default, and swaps
 * StartWorkflowPhase values 3 and 4 in ticket approvals.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChangeNewTestingState : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "WfDisableChangeTestingState", c => c.Boolean(nullable: false, defaultValue: false));
            // 4444 is a temporary marker. First 4 becomes 4444, then 3 becomes 4, then 4444
            // becomes 3, so a phase-3 and a phase-4 row trade values instead of merging.
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 4444 WHERE StartWorkflowPhase = 4");
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 4 WHERE StartWorkflowPhase = 3");
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 3 WHERE StartWorkflowPhase = 4444");
        }
        
        /// <summary>
        /// A swap undoes itself, so Down repeats the same three updates before dropping the column.
        /// </summary>
        public override void Down()
        {
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 4444 WHERE StartWorkflowPhase = 4");
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 4 WHERE StartWorkflowPhase = 3");
            Sql("UPDATE dbo.TicketApprovals SET StartWorkflowPhase = 3 WHERE StartWorkflowPhase = 4444");
            DropColumn("dbo.Services", "WfDisableChangeTestingState");
        }
    }
}
