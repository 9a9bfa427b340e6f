/*
 * Creates the KbArticleAttachments table, with each row tied by ArticleId to a row in KbArticles,
 * and drops the table on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddFileToKbArticle : DbMigration
    {
        public override void Up()
        {
            // Cascade delete removes an article's attachments along with it, and UploadDateTime is
            // held as text rather than a date type.
            CreateTable(
                "dbo.KbArticleAttachments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ArticleId = c.Int(nullable: false),
                        FileName = c.String(),
                        UploadDateTime = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.KbArticles", t => t.ArticleId, cascadeDelete: true)
                .Index(t => t.ArticleId);
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order, so the foreign key and the index go before the
            // table itself.
            DropForeignKey("dbo.KbArticleAttachments", "ArticleId", "dbo.KbArticles");
            DropIndex("dbo.KbArticleAttachments", new[] { "ArticleId" });
            DropTable("dbo.KbArticleAttachments");
        }
    }
}
