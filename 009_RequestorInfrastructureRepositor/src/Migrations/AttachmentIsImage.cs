namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class AttachmentIsImage : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.KbArticleAttachments", "IsImage", c => c.Boolean(nullable: false, defaultValue: false));
            Sql("UPDATE dbo.KbArticleAttachments SET [IsImage] = 1 WHERE ContentType LIKE 'image/%'");
            AddColumn("dbo.TicketUserMessageAttachments", "IsImage", c => c.Boolean(nullable: false, defaultValue: false));
            Sql("UPDATE dbo.TicketUserMessageAttachments SET [IsImage] = 1 WHERE ContentType LIKE 'image/%'");
            AddColumn("dbo.CustomerAttachments", "IsImage", c => c.Boolean(nullable: false, defaultValue: false));
            Sql("UPDATE dbo.CustomerAttachments SET [IsImage] = 1 WHERE ContentType LIKE 'image/%'");
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomerAttachments", "IsImage");
            DropColumn("dbo.TicketUserMessageAttachments", "IsImage");
            DropColumn("dbo.KbArticleAttachments", "IsImage");
        }
    }
}
