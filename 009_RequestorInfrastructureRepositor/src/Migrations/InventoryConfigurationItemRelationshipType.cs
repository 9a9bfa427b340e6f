/*
 * Replaces the per-row Type, RelationshipName and RelationshipNameInversion columns of
 * ConfigurationItemRelationships with a reference to a new ConfigurationItemRelationshipTypes
 * lookup table. RelationshipTypeId then becomes part of the composite primary key in place of
 * Type. Down restores the old columns and the key on (ConfigurationItemFromId,
 * ConfigurationItemToId, Type), but the dropped text values are not brought back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InventoryConfigurationItemRelationshipType : DbMigration
    {
        public override void Up()
        {
            // The old key must go first, because a table can hold only one primary key and the new
            // one is built on a different column set.
            DropPrimaryKey("dbo.ConfigurationItemRelationships");
            CreateTable(
                "dbo.ConfigurationItemRelationshipTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Order = c.Int(nullable: false),
                        Title = c.String(),
                        TitleInversion = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.ConfigurationItemRelationships", "RelationshipTypeId", c => c.Int(nullable: false));
            // RelationshipTypeId is added as non-nullable before this line, so it can join the
            // composite key.
            AddPrimaryKey("dbo.ConfigurationItemRelationships", new[] { "ConfigurationItemFromId", "ConfigurationItemToId", "RelationshipTypeId" });
            CreateIndex("dbo.ConfigurationItemRelationships", "RelationshipTypeId");
            AddForeignKey("dbo.ConfigurationItemRelationships", "RelationshipTypeId", "dbo.ConfigurationItemRelationshipTypes", "Id", cascadeDelete: true);
            // Type can only be dropped once it has left the primary key.
            DropColumn("dbo.ConfigurationItemRelationships", "Type");
            DropColumn("dbo.ConfigurationItemRelationships", "RelationshipName");
            DropColumn("dbo.ConfigurationItemRelationships", "RelationshipNameInversion");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ConfigurationItemRelationships", "RelationshipNameInversion", c => c.String());
            AddColumn("dbo.ConfigurationItemRelationships", "RelationshipName", c => c.String());
            AddColumn("dbo.ConfigurationItemRelationships", "Type", c => c.Int(nullable: false));
            DropForeignKey("dbo.ConfigurationItemRelationships", "RelationshipTypeId", "dbo.ConfigurationItemRelationshipTypes");
            DropIndex("dbo.ConfigurationItemRelationships", new[] { "RelationshipTypeId" });
            // The key is dropped before RelationshipTypeId, because that column is one of the
            // key's columns.
            DropPrimaryKey("dbo.ConfigurationItemRelationships");
            DropColumn("dbo.ConfigurationItemRelationships", "RelationshipTypeId");
            DropTable("dbo.ConfigurationItemRelationshipTypes");
            // Type, re-added at the start of Down, takes its place in the restored key.
            AddPrimaryKey("dbo.ConfigurationItemRelationships", new[] { "ConfigurationItemFromId", "ConfigurationItemToId", "Type" });
        }
    }
}
