/*
 * Adds a required integer From column to configuration items. The default of 1 gives every
 * existing row the value 1. Down drops the column.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InventoryConfigurationItemAddFrom : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ConfigurationItems", "From", c => c.Int(nullable: false, defaultValue: 1));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ConfigurationItems", "From");
        }
    }
}
