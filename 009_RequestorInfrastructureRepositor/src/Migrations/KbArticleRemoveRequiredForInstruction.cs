/*
 * Lets the Introduction column of KbArticles hold null.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class KbArticleRemoveRequiredForInstruction : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.KbArticles", "Introduction", c => c.String());
        }
        
        public override void Down()
        {
            // Going back to non-null fails while any row still has a null Introduction.
            AlterColumn("dbo.KbArticles", "Introduction", c => c.String(nullable: false));
        }
    }
}
