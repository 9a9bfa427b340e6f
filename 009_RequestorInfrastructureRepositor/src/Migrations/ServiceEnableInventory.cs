/*
 * Adds four non-nullable boolean flags to Services, one for each kind of ticket (incidents,
 * service requests, problems, changes), to turn inventory on per kind. Down drops them in reverse
 * order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceEnableInventory : DbMigration
    {
        public override void Up()
        {
            // No defaultValue is given, so on SQL Server existing rows get the bool default,
            // false, and inventory starts off for every service.
            AddColumn("dbo.Services", "EnableInventoryForIncidents", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableInventoryForServiceRequests", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableInventoryForProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "EnableInventoryForChanges", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "EnableInventoryForChanges");
            DropColumn("dbo.Services", "EnableInventoryForProblems");
            DropColumn("dbo.Services", "EnableInventoryForServiceRequests");
            DropColumn("dbo.Services", "EnableInventoryForIncidents");
        }
    }
}
