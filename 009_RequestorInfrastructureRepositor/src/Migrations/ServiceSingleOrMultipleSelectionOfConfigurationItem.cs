/*
 * Adds four non-null flags to Services, one each for incidents, service requests, problems and
 * changes, all defaulting to true. Down drops the four columns in the reverse order of their
 * creation.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceSingleOrMultipleSelectionOfConfigurationItem : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "InventoryMultipleSelectionForIncidents", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "InventoryMultipleSelectionForServiceRequests", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "InventoryMultipleSelectionForProblems", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "InventoryMultipleSelectionForChanges", c => c.Boolean(nullable: false, defaultValue: true));
            // These updates run after all four AddColumn calls because each needs its column. They
            // write 1 to every row, existing ones included, whatever value the column default left
            // there.
            Sql("UPDATE dbo.Services SET InventoryMultipleSelectionForIncidents = 1");
            Sql("UPDATE dbo.Services SET InventoryMultipleSelectionForServiceRequests = 1");
            Sql("UPDATE dbo.Services SET InventoryMultipleSelectionForProblems = 1");
            Sql("UPDATE dbo.Services SET InventoryMultipleSelectionForChanges = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "InventoryMultipleSelectionForChanges");
            DropColumn("dbo.Services", "InventoryMultipleSelectionForProblems");
            DropColumn("dbo.Services", "InventoryMultipleSelectionForServiceRequests");
            DropColumn("dbo.Services", "InventoryMultipleSelectionForIncidents");
        }
    }
}
