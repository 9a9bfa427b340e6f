/*
 * Adds a non-nullable Recommended flag to dbo.KbArticles in Up and drops it in Down, so each step
 * undoes the other.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RecommendedArticle : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.KbArticles", "Recommended", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.KbArticles", "Recommended");
        }
    }
}
