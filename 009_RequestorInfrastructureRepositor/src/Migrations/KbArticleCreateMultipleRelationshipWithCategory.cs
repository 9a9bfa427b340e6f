/*
 * Turns the single category of a knowledge-base article into many categories through the
 * KbCategoryKbArticles join table, keeping existing links. Up frees the old CategoryId column,
 * creates the table, copies each article's category into it and only then drops the column. Down
 * rebuilds CategoryId, fills it from the join table, and restores the old index and cascading
 * foreign key.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class KbArticleCreateMultipleRelationshipWithCategory : DbMigration
    {
        public override void Up()
        {
            this.DropForeignKey("dbo.KbArticles", "CategoryId", "dbo.KbCategories");
            this.DropIndex("dbo.KbArticles", new string[] { "CategoryId" });
            // The composite key admits each category–article pair once, and cascade delete removes
            // join rows when either side is deleted.
            var migration = this.CreateTable(
                "dbo.KbCategoryKbArticles",
                c => new
                    {
                        KbCategory_Id = c.Int(nullable: false),
                        KbArticle_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbCategory_Id, t.KbArticle_Id })
                .ForeignKey("dbo.KbCategories", t => t.KbCategory_Id, cascadeDelete: true)
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id, cascadeDelete: true)
                .Index(t => t.KbCategory_Id)
                .Index(t => t.KbArticle_Id);
            // Must run before the column drop below or the existing links are lost; for example,
            // article 7 with CategoryId 3 becomes the row (3, 7).
            this.Sql("Insert into dbo.KbCategoryKbArticles(KbCategory_Id, KbArticle_Id) Select CategoryId, Id FROM dbo.KbArticles");
            this.DropColumn("dbo.KbArticles", "CategoryId");
        }
        
        public override void Down()
        {
            this.AddColumn("dbo.KbArticles", "CategoryId", c => c.Int(nullable: false));
            // An article may now sit in several categories, but the column holds one, so the
            // lowest id wins: article 7 in categories 3 and 5 gets 3.
            this.Sql("Update a Set a.CategoryId = l.CategoryId FROM dbo.KbArticles a INNER JOIN (Select KbArticle_Id, MIN(KbCategory_Id) AS CategoryId FROM dbo.KbCategoryKbArticles GROUP BY KbArticle_Id) l ON l.KbArticle_Id = a.Id");
            this.DropForeignKey("dbo.KbCategoryKbArticles", "KbArticle_Id", "dbo.KbArticles");
            this.DropForeignKey("dbo.KbCategoryKbArticles", "KbCategory_Id", "dbo.KbCategories");
            this.DropIndex("dbo.KbCategoryKbArticles", new[] { "KbArticle_Id" });
            this.DropIndex("dbo.KbCategoryKbArticles", new[] { "KbCategory_Id" });
            this.DropTable("dbo.KbCategoryKbArticles");
            this.CreateIndex("dbo.KbArticles", "CategoryId");
            this.AddForeignKey("dbo.KbArticles", "CategoryId", "dbo.KbCategories", "Id", cascadeDelete: true);
        }
    }
}
