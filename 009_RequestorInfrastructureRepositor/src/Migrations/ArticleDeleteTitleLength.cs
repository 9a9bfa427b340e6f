/*
 * Lifts the 50-character limit on the required Title column of KbArticles.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ArticleDeleteTitleLength : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.KbArticles", "Title", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Restoring the limit fails if any title has grown past 50 characters.
            AlterColumn("dbo.KbArticles", "Title", c => c.String(nullable: false, maxLength: 50));
        }
    }
}
