using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InventoryLocation : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InventoryLocation));

        string IMigrationMetadata.Id
        {
            get { return "201410060954023_InventoryLocation"; }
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
            CreateTable(
                "dbo.InventoryLocations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ParentId = c.Int(),
                        LocationCode = c.String(nullable: false),
                        Description = c.String(),
                        SiteCode = c.String(),
                        BuildCode = c.String(),
                        FloorCode = c.String(),
                        RoomCode = c.String(),
                        RackNumber = c.String(),
                        ShelfNumber = c.String(),
                        TrayNumber = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InventoryLocations", t => t.ParentId)
                .Index(t => t.ParentId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.InventoryLocations", "ParentId", "dbo.InventoryLocations");
            DropIndex("dbo.InventoryLocations", new[] { "ParentId" });
            DropTable("dbo.InventoryLocations");
        }
    }
}
