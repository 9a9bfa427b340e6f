using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InventoryAddRelationship : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InventoryAddRelationship));

        string IMigrationMetadata.Id
        {
            get { return "201410081720023_InventoryAddRelationship"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.ConfigurationItems", "ImpactId", c => c.Int());
            AddColumn("dbo.ConfigurationItems", "LocationId", c => c.Int());
            CreateIndex("dbo.ConfigurationItems", "ImpactId");
            CreateIndex("dbo.ConfigurationItems", "LocationId");
            AddForeignKey("dbo.ConfigurationItems", "ImpactId", "dbo.InventoryImpacts", "Id");
            AddForeignKey("dbo.ConfigurationItems", "LocationId", "dbo.InventoryLocations", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ConfigurationItems", "LocationId", "dbo.InventoryLocations");
            DropForeignKey("dbo.ConfigurationItems", "ImpactId", "dbo.InventoryImpacts");
            DropIndex("dbo.ConfigurationItems", new[] { "LocationId" });
            DropIndex("dbo.ConfigurationItems", new[] { "ImpactId" });
            DropColumn("dbo.ConfigurationItems", "LocationId");
            DropColumn("dbo.ConfigurationItems", "ImpactId");
        }
    }
}
