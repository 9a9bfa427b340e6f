/*
 * Adds a required integer ContentLength column to the KbArticleAttachments table, and removes it
 * again on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddContentLengthToKbArticleAttachment : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.KbArticleAttachments", "ContentLength", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Rolling back discards every stored length.
            DropColumn("dbo.KbArticleAttachments", "ContentLength");
        }
    }
}
