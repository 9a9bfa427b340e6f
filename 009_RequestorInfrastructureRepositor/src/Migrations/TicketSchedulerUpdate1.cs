/*
 * Adds subject, message, submitter key, solver key, ticket type and an optional service link to
 * TicketSchedulers; Down removes all of them.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketSchedulerUpdate1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketSchedulers", "Subject", c => c.String());
            AddColumn("dbo.TicketSchedulers", "Message", c => c.String());
            AddColumn("dbo.TicketSchedulers", "SubmitterKey", c => c.String());
            // TicketType is the only new required column; ServiceId is nullable, so a scheduler
            // need not reference a service.
            AddColumn("dbo.TicketSchedulers", "TicketType", c => c.Int(nullable: false));
            AddColumn("dbo.TicketSchedulers", "ServiceId", c => c.Int());
            AddColumn("dbo.TicketSchedulers", "SolverKey", c => c.String());
            CreateIndex("dbo.TicketSchedulers", "ServiceId");
            AddForeignKey("dbo.TicketSchedulers", "ServiceId", "dbo.Services", "Id");
        }
        
        public override void Down()
        {
            // The key and index are dropped first because SQL Server refuses to drop a column that
            // a constraint or index still references; the remaining columns are then dropped in
            // reverse order of creation.
            DropForeignKey("dbo.TicketSchedulers", "ServiceId", "dbo.Services");
            DropIndex("dbo.TicketSchedulers", new[] { "ServiceId" });
            DropColumn("dbo.TicketSchedulers", "SolverKey");
            DropColumn("dbo.TicketSchedulers", "ServiceId");
            DropColumn("dbo.TicketSchedulers", "TicketType");
            DropColumn("dbo.TicketSchedulers", "SubmitterKey");
            DropColumn("dbo.TicketSchedulers", "Message");
            DropColumn("dbo.TicketSchedulers", "Subject");
        }
    }
}
