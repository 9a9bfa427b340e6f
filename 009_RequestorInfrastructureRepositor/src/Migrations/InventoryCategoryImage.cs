/*
 * Adds a nullable binary Image column to dbo.InventoryCategories; Down drops it again, losing any
 * images stored since the upgrade.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InventoryCategoryImage : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.InventoryCategories", "Image", c => c.Binary());
        }
        
        public override void Down()
        {
            DropColumn("dbo.InventoryCategories", "Image");
        }
    }
}
