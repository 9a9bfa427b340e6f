/*
 * Adds storage for SLA escalations: an escalations table under Slas, a table of the users for each
 * escalation, and a table recording when a ticket was escalated by each escalation. It also adds a
 * SendEmail flag to SlaGoals and renames a column. Down undoes these steps in reverse dependency
 * order, dropping foreign keys and indexes before the tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SlaEscalation : DbMigration
    {
        public override void Up()
        {
            // Each escalation belongs to one Sla, and deleting that Sla cascades to its
            // escalations. From there it cascades to their user rows and ticket records.
            CreateTable(
                "dbo.SlaEscalations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SlaId = c.Int(nullable: false),
                        CrontabExpressionId = c.Int(nullable: false),
                        SlaActionId = c.Int(nullable: false),
                        ExecutionDurationTicks = c.Long(nullable: false),
                        ExecuteInBusinessHours = c.Boolean(nullable: false),
                        RepeatForEveryCrontab = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Slas", t => t.SlaId, cascadeDelete: true)
                .Index(t => t.SlaId);
            
            // The composite key lets a given user appear at most once per escalation.
            CreateTable(
                "dbo.SlaEscalationUsers",
                c => new
                    {
                        SlaEscalationId = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                    })
                .PrimaryKey(t => new { t.SlaEscalationId, t.UserProviderKey })
                .ForeignKey("dbo.SlaEscalations", t => t.SlaEscalationId, cascadeDelete: true)
                .Index(t => t.SlaEscalationId);
            
            // Keyed on ticket and escalation together, so a ticket holds at most one record per
            // escalation. Deleting either the ticket or the escalation removes the row.
            CreateTable(
                "dbo.TicketSlaEscalations",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        SlaEscalationId = c.Int(nullable: false),
                        EscalatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.SlaEscalationId })
                .ForeignKey("dbo.SlaEscalations", t => t.SlaEscalationId, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.SlaEscalationId);
            
            // The default of true fills this non-null column for existing SlaGoals rows, so they
            // start with SendEmail switched on.
            AddColumn("dbo.SlaGoals", "SendEmail", c => c.Boolean(nullable: false, defaultValue: true));
            RenameColumn(table: "dbo.UserAwaitingForApproval", name: "ChangePasswordAffterLoging", newName: "ChangePasswordAfterLogging");
        }
        
        public override void Down()
        {
            RenameColumn(table: "dbo.UserAwaitingForApproval", name: "ChangePasswordAfterLogging", newName: "ChangePasswordAffterLoging");
            // Constraints are removed first, because SlaEscalations cannot be dropped while the
            // other two tables still reference it.
            DropForeignKey("dbo.TicketSlaEscalations", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.TicketSlaEscalations", "SlaEscalationId", "dbo.SlaEscalations");
            DropForeignKey("dbo.SlaEscalationUsers", "SlaEscalationId", "dbo.SlaEscalations");
            DropForeignKey("dbo.SlaEscalations", "SlaId", "dbo.Slas");
            DropIndex("dbo.TicketSlaEscalations", new[] { "SlaEscalationId" });
            DropIndex("dbo.TicketSlaEscalations", new[] { "TicketId" });
            DropIndex("dbo.SlaEscalationUsers", new[] { "SlaEscalationId" });
            DropIndex("dbo.SlaEscalations", new[] { "SlaId" });
            DropColumn("dbo.SlaGoals", "SendEmail");
            // The two child tables are dropped before SlaEscalations, which they reference.
            DropTable("dbo.TicketSlaEscalations");
            DropTable("dbo.SlaEscalationUsers");
            DropTable("dbo.SlaEscalations");
        }
    }
}
