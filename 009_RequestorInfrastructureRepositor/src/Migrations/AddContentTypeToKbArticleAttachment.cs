/*
 * Adds a ContentType text column to KbArticleAttachments, and drops it on rollback along with any
 * stored values.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddContentTypeToKbArticleAttachment : DbMigration
    {
        public override void Up()
        {
            // With no options given, the column allows null, so existing rows need no value.
            AddColumn("dbo.KbArticleAttachments", "ContentType", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.KbArticleAttachments", "ContentType");
        }
    }
}
