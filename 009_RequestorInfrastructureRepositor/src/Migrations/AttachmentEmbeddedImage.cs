namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AttachmentEmbeddedImage : DbMigration
    {
        public override void Up()
        {
            this.AddColumn("dbo.TicketUserMessageAttachments", "Embedded", c => c.Boolean(nullable: false));
            this.AddColumn("dbo.TicketUserMessageAttachments", "ContentId", c => c.String(maxLength: 256));
            this.AlterColumn("dbo.TicketUserMessageAttachments", "FileName", c => c.String(nullable: false, maxLength: 256));
            this.AlterColumn("dbo.TicketUserMessageAttachments", "ContentType", c => c.String(nullable: false, maxLength: 256));
        }
        
        public override void Down()
        {
            this.AlterColumn("dbo.TicketUserMessageAttachments", "ContentType", c => c.String(nullable: false));
            this.AlterColumn("dbo.TicketUserMessageAttachments", "FileName", c => c.String(nullable: false));
            this.DropColumn("dbo.TicketUserMessageAttachments", "ContentId");
            this.DropColumn("dbo.TicketUserMessageAttachments", "Embedded");
        }
    }
}
