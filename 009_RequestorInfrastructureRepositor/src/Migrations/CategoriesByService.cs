/*
 * Entity Framework migration that links services to categories through a many-to-many join table
 * and adds two required flags to categories; Down reverses Up step by step.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CategoriesByService : DbMigration
    {
        public override void Up()
        {
            // Each link row is keyed by its service and category pair, so a pair can be linked
            // only once; cascade delete removes link rows when either side is deleted.
            CreateTable(
                "dbo.ServiceCategories",
                c => new
                    {
                        Service_Id = c.Int(nullable: false),
                        Category_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Service_Id, t.Category_Id })
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: true)
                .ForeignKey("dbo.Categories", t => t.Category_Id, cascadeDelete: true)
                .Index(t => t.Service_Id)
                .Index(t => t.Category_Id);
            
            AddColumn("dbo.Categories", "ShowForEndUserAndSmartUser", c => c.Boolean(nullable: false));
            AddColumn("dbo.Categories", "EndUserAndSmartUserCanEdit", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Foreign keys and indexes are removed before the join table they belong to is
            // dropped.
            DropForeignKey("dbo.ServiceCategories", "Category_Id", "dbo.Categories");
            DropForeignKey("dbo.ServiceCategories", "Service_Id", "dbo.Services");
            DropIndex("dbo.ServiceCategories", new[] { "Category_Id" });
            DropIndex("dbo.ServiceCategories", new[] { "Service_Id" });
            DropColumn("dbo.Categories", "EndUserAndSmartUserCanEdit");
            DropColumn("dbo.Categories", "ShowForEndUserAndSmartUser");
            DropTable("dbo.ServiceCategories");
        }
    }
}
