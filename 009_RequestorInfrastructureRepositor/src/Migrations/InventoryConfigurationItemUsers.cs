/*
 * Up adds two tables with the same layout. Each links a string user key to a configuration item:
 * one holds users and the other holds technical support. In both, a row is keyed on the pair of
 * user key and item id. Down drops both tables after removing their foreign keys and indexes.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InventoryConfigurationItemUsers : DbMigration
    {
        public override void Up()
        {
            // UserKey is non-null, non-Unicode and at most 184 characters. It is not a foreign
            // key, so any string is accepted. The composite key lets a user key appear once per
            // item. Cascade delete clears rows when their item is deleted. The extra index serves
            // lookups by item.
            CreateTable(
                "dbo.ConfigurationItemTechnicalSupports",
                c => new
                    {
                        UserKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ConfigurationItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserKey, t.ConfigurationItemId })
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemId, cascadeDelete: true)
                .Index(t => t.ConfigurationItemId);
            
            // This table has the same layout but is separate, so the same user key can be listed
            // here and in the technical support table for one item.
            CreateTable(
                "dbo.ConfigurationItemUsers",
                c => new
                    {
                        UserKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        ConfigurationItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserKey, t.ConfigurationItemId })
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemId, cascadeDelete: true)
                .Index(t => t.ConfigurationItemId);
            
        }
        
        public override void Down()
        {
            // Foreign keys go first, then indexes, then tables. Neither table references the
            // other, so the order between them does not matter.
            DropForeignKey("dbo.ConfigurationItemUsers", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropForeignKey("dbo.ConfigurationItemTechnicalSupports", "ConfigurationItemId", "dbo.ConfigurationItems");
            DropIndex("dbo.ConfigurationItemUsers", new[] { "ConfigurationItemId" });
            DropIndex("dbo.ConfigurationItemTechnicalSupports", new[] { "ConfigurationItemId" });
            DropTable("dbo.ConfigurationItemUsers");
            DropTable("dbo.ConfigurationItemTechnicalSupports");
        }
    }
}
