/*
 * Turns the old UserActivityLogs table into dbo.Events, linked to tickets. Up empties and renames
 * the table, adds a required TicketId with a foreign key to dbo.Tickets, tightens Ip and Source,
 * adds two indexes and drops two columns. Down reverses these steps but cannot bring back the
 * truncated rows.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Events : DbMigration
    {
        public override void Up()
        {
            // First truncate the existing table as it has invalid data that prevents the conversion to happen correctly below.
            Sql("TRUNCATE TABLE dbo.[UserActivityLogs]");

            RenameTable("dbo.UserActivityLogs", "Events");
            // There is no default here. The table is empty after the truncate, so no row needs a
            // value and the foreign key has no orphan TicketId to reject.
            AddColumn("dbo.Events", "TicketId", c => c.Int(nullable: false));
            AlterColumn("dbo.Events", "Ip", c => c.String(maxLength: 16));
            AlterColumn("dbo.Events", "Source", c => c.Int(nullable: false));
            CreateIndex("dbo.Events", "DateAddUTC");
            CreateIndex("dbo.Events", "TicketId");
            AddForeignKey("dbo.Events", "TicketId", "dbo.Tickets", "Id");
            DropColumn("dbo.Events", "CustomerName");
            DropColumn("dbo.Events", "PartOfUrl");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Events", "PartOfUrl", c => c.String());
            AddColumn("dbo.Events", "CustomerName", c => c.String());
            // The constraint is dropped before the TicketId index and column it depends on. The
            // rename runs last so every step still names dbo.Events.
            DropForeignKey("dbo.Events", "TicketId", "dbo.Tickets");
            DropIndex("dbo.Events", new[] { "TicketId" });
            DropIndex("dbo.Events", new[] { "DateAddUTC" });
            AlterColumn("dbo.Events", "Source", c => c.Int(nullable: false, defaultValue: 0));
            AlterColumn("dbo.Events", "Ip", c => c.String());
            DropColumn("dbo.Events", "TicketId");
            RenameTable("dbo.Events", "UserActivityLogs");
        }
    }
}
