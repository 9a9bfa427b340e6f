/*
 * Adds an escalation state column to dbo.Tickets and three escalation flags to dbo.Services. It
 * then fills the new state from the older escalation columns of each ticket. Down drops only the
 * four new columns and leaves the source columns as they are.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class IncidentEscalationUpdate : DbMigration
    {
        public override void Up()
        {
            // This column has to exist before the Sql updates below, because they write to it.
            AddColumn("dbo.Tickets", "TicketEscalationState", c => c.Int(nullable: false));
            AddColumn("dbo.Services", "IncidentEnableEscalation", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "IncidentSpecialistCanControlWorkflow", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "IncidentSpecialistCanAddInternalMessagesOnly", c => c.Boolean(nullable: false));

            // set TicketEscalationState value
            Sql("UPDATE dbo.Tickets SET [TicketEscalationState] = 0 WHERE IncidentFunctionEscalatedTo2ndLineSupport = 0", false);
            // The four UPDATEs split tickets by escalated flag, by whether a second-line key is
            // set, and by Archived. For example, an escalated ticket with a key and Archived = 0
            // gets state 2. A row that no WHERE clause matches keeps its value from the AddColumn.
            Sql("UPDATE dbo.Tickets SET [TicketEscalationState] = 1 WHERE IncidentFunctionEscalatedTo2ndLineSupport = 1 AND Incident2ndLineSupportKey IS NULL", false);
            Sql("UPDATE dbo.Tickets SET [TicketEscalationState] = 2 WHERE IncidentFunctionEscalatedTo2ndLineSupport = 1 AND Incident2ndLineSupportKey IS NOT NULL AND Archived = 0", false);
            // This differs from the previous statement only in Archived = 1, so escalated tickets
            // with a key get 2 or 3.
            Sql("UPDATE dbo.Tickets SET [TicketEscalationState] = 3 WHERE IncidentFunctionEscalatedTo2ndLineSupport = 1 AND Incident2ndLineSupportKey IS NOT NULL AND Archived = 1", false);
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "IncidentSpecialistCanAddInternalMessagesOnly");
            DropColumn("dbo.Services", "IncidentSpecialistCanControlWorkflow");
            DropColumn("dbo.Services", "IncidentEnableEscalation");
            DropColumn("dbo.Tickets", "TicketEscalationState");
        }
    }
}
