/*
 * Adds two tables for scheduled ticket runs, TicketSchedulers and TicketSchedulerLogs, where each
 * log row can point to a ticket and to a scheduler. Up creates them, and Down undoes that work in
 * reverse dependency order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddTicketScheduler : DbMigration
    {
        public override void Up()
        {
            // Both foreign key columns are nullable, so a log row can be stored with no ticket or
            // no scheduler. Result holds at most 20 characters, and every row needs a
            // ScheduledDate.
            CreateTable(
                "dbo.TicketSchedulerLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ScheduledDate = c.DateTime(nullable: false),
                        Result = c.String(maxLength: 20),
                        TicketId = c.Int(),
                        TicketSchedulerId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .ForeignKey("dbo.TicketSchedulers", t => t.TicketSchedulerId)
                .Index(t => t.TicketId)
                .Index(t => t.TicketSchedulerId);
            
            // Only the primary key is declared here, so the ticket, user and run-link columns are
            // stored as plain values with no database-enforced links.
            CreateTable(
                "dbo.TicketSchedulers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        NewEntityId = c.String(),
                        NewEntityType = c.Int(nullable: false),
                        NewLgGroupId = c.String(),
                        NewPriorityId = c.String(),
                        NewSlaId = c.String(),
                        NewSrGroupId = c.String(),
                        NewTicketTitle = c.String(),
                        NewUserId = c.String(nullable: false),
                        RunDate = c.DateTime(),
                        Status = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        RunDateEquals = c.DateTime(),
                        CreatedBy_Id = c.String(),
                        ModifiedBy_Id = c.String(),
                        FinishedByTicketScheduler_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // The foreign keys must go first, because SQL Server refuses to drop a table that a
            // constraint still references.
            DropForeignKey("dbo.TicketSchedulerLogs", "TicketSchedulerId", "dbo.TicketSchedulers");
            DropForeignKey("dbo.TicketSchedulerLogs", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketSchedulerLogs", new[] { "TicketSchedulerId" });
            DropIndex("dbo.TicketSchedulerLogs", new[] { "TicketId" });
            // TicketSchedulers can be dropped before the log table because the key pointing at it
            // was removed above.
            DropTable("dbo.TicketSchedulers");
            DropTable("dbo.TicketSchedulerLogs");
        }
    }
}
