/*
 * Creates KbArticleKbArticles, a join table that links pairs of KbArticles rows, and drops it on
 * rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddSelfRelationshipArticle : DbMigration
    {
        public override void Up()
        {
            // The two-column primary key stores each ordered pair once, so (3, 7) cannot repeat
            // but (7, 3) is a separate row. Neither foreign key cascades, so an article still
            // listed here cannot be deleted.
            CreateTable(
                "dbo.KbArticleKbArticles",
                c => new
                    {
                        KbArticle_Id = c.Int(nullable: false),
                        KbArticle_Id1 = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbArticle_Id, t.KbArticle_Id1 })
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id)
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id1)
                .Index(t => t.KbArticle_Id)
                .Index(t => t.KbArticle_Id1);
        }
        
        public override void Down()
        {
            // Constraints and indexes are removed before the table.
            DropForeignKey("dbo.KbArticleKbArticles", "KbArticle_Id1", "dbo.KbArticles");
            DropForeignKey("dbo.KbArticleKbArticles", "KbArticle_Id", "dbo.KbArticles");
            DropIndex("dbo.KbArticleKbArticles", new[] { "KbArticle_Id1" });
            DropIndex("dbo.KbArticleKbArticles", new[] { "KbArticle_Id" });
            DropTable("dbo.KbArticleKbArticles");
        }
    }
}
