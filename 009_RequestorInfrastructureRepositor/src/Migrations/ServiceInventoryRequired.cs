/*
 * Adds four non-null flags to Services, one per ticket kind, that mark whether inventory is
 * required, and drops them on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceInventoryRequired : DbMigration
    {
        public override void Up()
        {
            // Each flag defaults to false, so every existing service row starts with no inventory
            // requirement; without that default the non-null columns could not be added to rows
            // already present.
            AddColumn("dbo.Services", "InventoryRequiredForIncidents", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "InventoryRequiredForServiceRequests", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "InventoryRequiredForProblems", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Services", "InventoryRequiredForChanges", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in reverse order of creation; none depends on another.
            DropColumn("dbo.Services", "InventoryRequiredForChanges");
            DropColumn("dbo.Services", "InventoryRequiredForProblems");
            DropColumn("dbo.Services", "InventoryRequiredForServiceRequests");
            DropColumn("dbo.Services", "InventoryRequiredForIncidents");
        }
    }
}
