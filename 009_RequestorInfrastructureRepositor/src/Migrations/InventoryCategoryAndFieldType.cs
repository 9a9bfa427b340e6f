/*
 * Schema step that adds a required integer CategoryType column to InventoryCategories and a
 * FieldType column to InventoryFields; Down drops both again in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InventoryCategoryAndFieldType : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.InventoryCategories", "CategoryType", c => c.Int(nullable: false));
            AddColumn("dbo.InventoryFields", "FieldType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.InventoryFields", "FieldType");
            DropColumn("dbo.InventoryCategories", "CategoryType");
        }
    }
}
