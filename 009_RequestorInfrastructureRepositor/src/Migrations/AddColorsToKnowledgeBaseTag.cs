/*
 * Adds optional TextColor and BackgroundColor columns of up to 32 characters to KbArticleTags;
 * Down drops them again, last added first.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddColorsToKnowledgeBaseTag : DbMigration
    {
        public override void Up()
        {
            // No nullable flag is given, so existing rows get null in both columns.
            AddColumn("dbo.KbArticleTags", "TextColor", c => c.String(maxLength: 32));
            AddColumn("dbo.KbArticleTags", "BackgroundColor", c => c.String(maxLength: 32));
        }
        
        public override void Down()
        {
            DropColumn("dbo.KbArticleTags", "BackgroundColor");
            DropColumn("dbo.KbArticleTags", "TextColor");
        }
    }
}
