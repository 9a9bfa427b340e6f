using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class SupportCentre : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SupportCentre));

        string IMigrationMetadata.Id
        {
            get { return "201712272152052_SupportCentre"; }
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
                "dbo.SupportCentreAreaResources",
                c => new
                    {
                        SupportCentreAreaId = c.Int(nullable: false),
                        Language = c.String(nullable: false, maxLength: 8),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                    })
                .PrimaryKey(t => new { t.SupportCentreAreaId, t.Language })
                .ForeignKey("dbo.SupportCentreAreas", t => t.SupportCentreAreaId, cascadeDelete: true)
                .Index(t => t.SupportCentreAreaId);
            
            CreateTable(
                "dbo.SupportCentreAreas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FontAwesomeCode = c.Binary(),
                        DisplayOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SupportCentreCategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SupportCentreAreaId = c.Int(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SupportCentreAreas", t => t.SupportCentreAreaId, cascadeDelete: true)
                .Index(t => t.SupportCentreAreaId);
            
            CreateTable(
                "dbo.SupportCentreArticles",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SupportCentreCategoryId = c.Int(nullable: false),
                        Visibility = c.Boolean(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SupportCentreCategories", t => t.SupportCentreCategoryId, cascadeDelete: true)
                .Index(t => t.SupportCentreCategoryId);
            
            CreateTable(
                "dbo.SupportCentreArticleResources",
                c => new
                    {
                        SupportCentreArticleId = c.Int(nullable: false),
                        Language = c.String(nullable: false, maxLength: 8),
                        Title = c.String(nullable: false, maxLength: 256),
                        Content = c.String(),
                    })
                .PrimaryKey(t => new { t.SupportCentreArticleId, t.Language })
                .ForeignKey("dbo.SupportCentreArticles", t => t.SupportCentreArticleId, cascadeDelete: true)
                .Index(t => t.SupportCentreArticleId);
            
            CreateTable(
                "dbo.SupportCentreCategoryResources",
                c => new
                    {
                        SupportCentreCategoryId = c.Int(nullable: false),
                        Language = c.String(nullable: false, maxLength: 8),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                    })
                .PrimaryKey(t => new { t.SupportCentreCategoryId, t.Language })
                .ForeignKey("dbo.SupportCentreCategories", t => t.SupportCentreCategoryId, cascadeDelete: true)
                .Index(t => t.SupportCentreCategoryId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.SupportCentreAreaResources", "SupportCentreAreaId", "dbo.SupportCentreAreas");
            DropForeignKey("dbo.SupportCentreCategoryResources", "SupportCentreCategoryId", "dbo.SupportCentreCategories");
            DropForeignKey("dbo.SupportCentreArticles", "SupportCentreCategoryId", "dbo.SupportCentreCategories");
            DropForeignKey("dbo.SupportCentreArticleResources", "SupportCentreArticleId", "dbo.SupportCentreArticles");
            DropForeignKey("dbo.SupportCentreCategories", "SupportCentreAreaId", "dbo.SupportCentreAreas");
            DropIndex("dbo.SupportCentreCategoryResources", new[] { "SupportCentreCategoryId" });
            DropIndex("dbo.SupportCentreArticleResources", new[] { "SupportCentreArticleId" });
            DropIndex("dbo.SupportCentreArticles", new[] { "SupportCentreCategoryId" });
            DropIndex("dbo.SupportCentreCategories", new[] { "SupportCentreAreaId" });
            DropIndex("dbo.SupportCentreAreaResources", new[] { "SupportCentreAreaId" });
            DropTable("dbo.SupportCentreCategoryResources");
            DropTable("dbo.SupportCentreArticleResources");
            DropTable("dbo.SupportCentreArticles");
            DropTable("dbo.SupportCentreCategories");
            DropTable("dbo.SupportCentreAreas");
            DropTable("dbo.SupportCentreAreaResources");
        }
    }
}
