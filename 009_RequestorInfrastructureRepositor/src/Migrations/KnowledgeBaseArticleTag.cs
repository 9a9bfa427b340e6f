/*
 * Adds article tagging: a table of tags keyed by an identity Id with a unique lowercase name, and
 * a join table linking tags to existing articles many-to-many. Down undoes Up, removing dependents
 * before what they depend on.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class KnowledgeBaseArticleTag : DbMigration
    {
        public override void Up()
        {
            // Both name columns are required and capped at 120 characters; the unique index on
            // NameLower rejects a second tag whose NameLower matches one already stored.
            CreateTable(
                "dbo.KbArticleTags",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        NameLower = c.String(nullable: false, maxLength: 120),
                        DisplayName = c.String(nullable: false, maxLength: 120),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.NameLower, unique: true);
            
            // The composite key allows each tag-article pair only once, and cascade delete on both
            // keys removes link rows when either their tag or their article is deleted.
            CreateTable(
                "dbo.KbArticleTagKbArticles",
                c => new
                    {
                        KbArticleTag_Id = c.Int(nullable: false),
                        KbArticle_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KbArticleTag_Id, t.KbArticle_Id })
                .ForeignKey("dbo.KbArticleTags", t => t.KbArticleTag_Id, cascadeDelete: true)
                .ForeignKey("dbo.KbArticles", t => t.KbArticle_Id, cascadeDelete: true)
                .Index(t => t.KbArticleTag_Id)
                .Index(t => t.KbArticle_Id);
        }
        
        public override void Down()
        {
            // Keys and indexes go before the tables, and the join table is dropped before the tag
            // table it references.
            DropForeignKey("dbo.KbArticleTagKbArticles", "KbArticle_Id", "dbo.KbArticles");
            DropForeignKey("dbo.KbArticleTagKbArticles", "KbArticleTag_Id", "dbo.KbArticleTags");
            DropIndex("dbo.KbArticleTagKbArticles", new[] { "KbArticle_Id" });
            DropIndex("dbo.KbArticleTagKbArticles", new[] { "KbArticleTag_Id" });
            DropIndex("dbo.KbArticleTags", new[] { "NameLower" });
            DropTable("dbo.KbArticleTagKbArticles");
            DropTable("dbo.KbArticleTags");
        }
    }
}
