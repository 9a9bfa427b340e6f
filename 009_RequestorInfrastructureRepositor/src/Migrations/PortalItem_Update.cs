namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PortalItem_Update : DbMigration
    {
        public override void Up()
        {
            this.DropForeignKey("dbo.PortalItems", "PortalGroupId", "dbo.PortalGroups");
            this.DropIndex("dbo.PortalItems", new[] { "PortalGroupId" });
            this.CreateTable(
                "dbo.PortalItemPortalGroups",
                c => new
                    {
                        PortalItem_Id = c.Int(nullable: false),
                        PortalGroup_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PortalItem_Id, t.PortalGroup_Id })
                .ForeignKey("dbo.PortalItems", t => t.PortalItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.PortalGroups", t => t.PortalGroup_Id, cascadeDelete: true)
                .Index(t => t.PortalItem_Id)
                .Index(t => t.PortalGroup_Id);
            
            this.AddColumn("dbo.PortalItems", "Index", c => c.Int(nullable: false));
            this.Sql("INSERT INTO dbo.PortalItemPortalGroups (PortalItem_Id, PortalGroup_Id) SELECT Id, PortalGroupId FROM dbo.PortalItems WHERE PortalGroupId IS NOT NULL");
            this.DropColumn("dbo.PortalItems", "PortalGroupId");
        }
        
        public override void Down()
        {
            this.AddColumn("dbo.PortalItems", "PortalGroupId", c => c.Int(nullable: false));
            this.DropForeignKey("dbo.PortalItemPortalGroups", "PortalGroup_Id", "dbo.PortalGroups");
            this.DropForeignKey("dbo.PortalItemPortalGroups", "PortalItem_Id", "dbo.PortalItems");
            this.DropIndex("dbo.PortalItemPortalGroups", new[] { "PortalGroup_Id" });
            this.DropIndex("dbo.PortalItemPortalGroups", new[] { "PortalItem_Id" });
            this.DropColumn("dbo.PortalItems", "Index");
            this.DropTable("dbo.PortalItemPortalGroups");
            this.CreateIndex("dbo.PortalItems", "PortalGroupId");
            this.AddForeignKey("dbo.PortalItems", "PortalGroupId", "dbo.PortalGroups", "Id", cascadeDelete: true);
        }
    }
}
