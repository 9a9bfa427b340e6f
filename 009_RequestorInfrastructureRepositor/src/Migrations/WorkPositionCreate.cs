namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class WorkPositionCreate : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ApprovalItemApprovingWorkPositions",
                c => new
                    {
                        ApprovalItemApprovingId = c.Int(nullable: false),
                        WorkPositionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ApprovalItemApprovingId, t.WorkPositionId })
                .ForeignKey("dbo.ApprovalItems", t => t.ApprovalItemApprovingId, cascadeDelete: false)
                .ForeignKey("dbo.WorkPositions", t => t.WorkPositionId, cascadeDelete: false)
                .Index(t => t.ApprovalItemApprovingId)
                .Index(t => t.WorkPositionId);
            
            CreateTable(
                "dbo.WorkPositions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Data = c.String(),
                        ParentId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.WorkPositions", t => t.ParentId)
                .Index(t => t.ParentId);
            
            CreateTable(
                "dbo.WorkPositionUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        WorkPositionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.WorkPositionId })
                .ForeignKey("dbo.WorkPositions", t => t.WorkPositionId, cascadeDelete: false)
                .Index(t => t.WorkPositionId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ApprovalItemApprovingWorkPositions", "WorkPositionId", "dbo.WorkPositions");
            DropForeignKey("dbo.WorkPositionUsers", "WorkPositionId", "dbo.WorkPositions");
            DropForeignKey("dbo.WorkPositions", "ParentId", "dbo.WorkPositions");
            DropForeignKey("dbo.ApprovalItemApprovingWorkPositions", "ApprovalItemApprovingId", "dbo.ApprovalItems");
            DropIndex("dbo.WorkPositionUsers", new[] { "WorkPositionId" });
            DropIndex("dbo.WorkPositions", new[] { "ParentId" });
            DropIndex("dbo.ApprovalItemApprovingWorkPositions", new[] { "WorkPositionId" });
            DropIndex("dbo.ApprovalItemApprovingWorkPositions", new[] { "ApprovalItemApprovingId" });
            DropTable("dbo.WorkPositionUsers");
            DropTable("dbo.WorkPositions");
            DropTable("dbo.ApprovalItemApprovingWorkPositions");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201509161157176_WorkPositionCreate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(WorkPositionCreate));
    }
}
