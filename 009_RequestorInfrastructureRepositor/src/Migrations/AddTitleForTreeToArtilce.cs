/*
 * Adds a nullable TitleForTree text column to KbArticles, and drops it on rollback along with any
 * stored values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddTitleForTreeToArtilce : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.KbArticles", "TitleForTree", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.KbArticles", "TitleForTree");
        }
    }
}
