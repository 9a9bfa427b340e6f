/*
 * Adds a TicketStateEscalationLogs table that records a level and creation time for each ticket.
 * It also adds two boolean switches to Slas and an integer OperatorsOnly column to
 * TrackTimeRecords. Down undoes all of this in the opposite order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaStopIfTicketInQueueAndEscalated_TrackTimeOperatorsOnly : DbMigration
    {
        public override void Up()
        {
            // Deleting a ticket also deletes its escalation log rows through the cascading foreign
            // key. TicketId is indexed for lookups by ticket.
            CreateTable(
                "dbo.TicketStateEscalationLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        Level = c.Int(nullable: false),
                        CreatedUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
            
            AddColumn("dbo.Slas", "StopIfNoSolverIsAssigned", c => c.Boolean(nullable: false));
            AddColumn("dbo.Slas", "StopIfEscalated", c => c.Boolean(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "OperatorsOnly", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // The foreign key and index are removed before the table itself, undoing CreateTable's
            // parts first.
            DropForeignKey("dbo.TicketStateEscalationLogs", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketStateEscalationLogs", new[] { "TicketId" });
            DropColumn("dbo.TrackTimeRecords", "OperatorsOnly");
            DropColumn("dbo.Slas", "StopIfEscalated");
            DropColumn("dbo.Slas", "StopIfNoSolverIsAssigned");
            DropTable("dbo.TicketStateEscalationLogs");
        }
    }
}
