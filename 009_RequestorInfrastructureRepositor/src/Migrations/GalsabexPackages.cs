/*
 * Adds packages with unique numbers, plus a many-to-many join table linking them to tickets, and
 * caps several user key columns at 184 characters. Up drops two composite primary keys, changes
 * the column types, then restores those keys. Down drops the new tables and restores the earlier
 * column types inside the same drop-and-re-add of the keys.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class GalsabexPackages : DbMigration
    {
        public override void Up()
        {
            // Both keys include a column altered below (UserProviderKey, OperatorProviderKey), so
            // they are dropped here and re-added at the end of Up.
            DropPrimaryKey("dbo.CustomColumns");
            DropPrimaryKey("dbo.ChatSessionOperators");
            CreateTable(
                "dbo.GalsabexPackages",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Number = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Number, unique: true);
            
            // The composite key stops a ticket being linked to the same package twice, and cascade
            // deletes remove the links when either side is deleted.
            CreateTable(
                "dbo.GalsabexPackageTickets",
                c => new
                    {
                        GalsabexPackage_Id = c.Int(nullable: false),
                        Ticket_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.GalsabexPackage_Id, t.Ticket_Id })
                .ForeignKey("dbo.GalsabexPackages", t => t.GalsabexPackage_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.Ticket_Id, cascadeDelete: true)
                .Index(t => t.GalsabexPackage_Id)
                .Index(t => t.Ticket_Id);
            
            // Each column here becomes at most 184 characters, and the two key columns stay
            // required.
            AlterColumn("dbo.CustomColumns", "UserProviderKey", c => c.String(nullable: false, maxLength: 184));
            AlterColumn("dbo.CalendarSchedulerEvents", "RepresentationUserProviderKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.Documents", "UserProviderKey", c => c.String(maxLength: 184));
            AlterColumn("dbo.ChatSessionOperators", "OperatorProviderKey", c => c.String(nullable: false, maxLength: 184));
            AddPrimaryKey("dbo.CustomColumns", new[] { "UserProviderKey", "RowIndex", "ColumnIndex" });
            AddPrimaryKey("dbo.ChatSessionOperators", new[] { "ChatSessionId", "OperatorProviderKey" });
        }
        
        public override void Down()
        {
            // Foreign keys and indexes on the new tables are dropped before the tables themselves.
            DropForeignKey("dbo.GalsabexPackageTickets", "Ticket_Id", "dbo.Tickets");
            DropForeignKey("dbo.GalsabexPackageTickets", "GalsabexPackage_Id", "dbo.GalsabexPackages");
            DropIndex("dbo.GalsabexPackageTickets", new[] { "Ticket_Id" });
            DropIndex("dbo.GalsabexPackageTickets", new[] { "GalsabexPackage_Id" });
            DropIndex("dbo.GalsabexPackages", new[] { "Number" });
            DropPrimaryKey("dbo.ChatSessionOperators");
            DropPrimaryKey("dbo.CustomColumns");
            AlterColumn("dbo.ChatSessionOperators", "OperatorProviderKey", c => c.String(nullable: false, maxLength: 184));
            // These restore the earlier limits: no length limit for Documents and
            // CalendarSchedulerEvents, and 256 characters for CustomColumns.
            AlterColumn("dbo.Documents", "UserProviderKey", c => c.String());
            AlterColumn("dbo.CalendarSchedulerEvents", "RepresentationUserProviderKey", c => c.String());
            AlterColumn("dbo.CustomColumns", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            DropTable("dbo.GalsabexPackageTickets");
            DropTable("dbo.GalsabexPackages");
            // The keys return last, after their columns have their earlier types again.
            AddPrimaryKey("dbo.ChatSessionOperators", new[] { "ChatSessionId", "OperatorProviderKey" });
            AddPrimaryKey("dbo.CustomColumns", new[] { "UserProviderKey", "RowIndex", "ColumnIndex" });
        }
    }
}
