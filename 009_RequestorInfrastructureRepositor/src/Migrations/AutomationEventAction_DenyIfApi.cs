/*
 * Adds a non-nullable Boolean DenyIfApi column to dbo.AutomationEventActions on upgrade, and Down
 * drops it again, losing whatever values it held.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AutomationEventAction_DenyIfApi : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AutomationEventActions", "DenyIfApi", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AutomationEventActions", "DenyIfApi");
        }
    }
}
