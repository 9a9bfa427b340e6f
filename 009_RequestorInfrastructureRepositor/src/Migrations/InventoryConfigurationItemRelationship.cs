/*
 * Schema step that creates ConfigurationItemRelationships, a link table joining two
 * ConfigurationItems rows, and Down removes it, dropping keys and indexes before the table.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InventoryConfigurationItemRelationship : DbMigration
    {
        public override void Up()
        {
            // The composite key of from, to and Type lets one pair of items be linked more than
            // once only under different Type values; neither foreign key cascades, so an item's
            // relationship rows must be removed before that item can be deleted.
            CreateTable(
                "dbo.ConfigurationItemRelationships",
                c => new
                    {
                        ConfigurationItemFromId = c.Int(nullable: false),
                        ConfigurationItemToId = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        Name = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => new { t.ConfigurationItemFromId, t.ConfigurationItemToId, t.Type })
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemFromId)
                .ForeignKey("dbo.ConfigurationItems", t => t.ConfigurationItemToId)
                .Index(t => t.ConfigurationItemFromId)
                .Index(t => t.ConfigurationItemToId);
            
        }
        
        public override void Down()
        {
            // Steps run in the reverse of Up: foreign keys first, then indexes, then the table.
            DropForeignKey("dbo.ConfigurationItemRelationships", "ConfigurationItemToId", "dbo.ConfigurationItems");
            DropForeignKey("dbo.ConfigurationItemRelationships", "ConfigurationItemFromId", "dbo.ConfigurationItems");
            DropIndex("dbo.ConfigurationItemRelationships", new[] { "ConfigurationItemToId" });
            DropIndex("dbo.ConfigurationItemRelationships", new[] { "ConfigurationItemFromId" });
            DropTable("dbo.ConfigurationItemRelationships");
        }
    }
}
