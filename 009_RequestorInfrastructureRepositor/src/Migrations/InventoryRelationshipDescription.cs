using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InventoryRelationshipDescription : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InventoryRelationshipDescription));

        string IMigrationMetadata.Id
        {
            get { return "201410071105198_InventoryRelationshipDescription"; }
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
            AddColumn("dbo.ConfigurationItemRelationshipTypes", "Description", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ConfigurationItemRelationshipTypes", "Description");
        }
    }
}
