/*
 * Adds two nullable flags to dbo.TicketMessages and sets them to false for existing user messages.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class HtmlSanitizer : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "BodyHtmlSanitized", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "BodyHtmlOriginalSanitized", c => c.Boolean());
            // Only rows with Discriminator 'TicketUserMessage' get 0; other message kinds keep
            // NULL in both new columns.
            Sql("UPDATE dbo.TicketMessages SET BodyHtmlSanitized = 0, BodyHtmlOriginalSanitized = 0 WHERE Discriminator = 'TicketUserMessage' AND BodyHtmlSanitized IS NULL", suppressTransaction: false);
            // Catches user messages whose BodyHtmlSanitized was already set but whose original
            // flag is still NULL.
            Sql("UPDATE dbo.TicketMessages SET BodyHtmlOriginalSanitized = 0 WHERE Discriminator = 'TicketUserMessage' AND BodyHtmlOriginalSanitized IS NULL", suppressTransaction: false);
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "BodyHtmlOriginalSanitized");
            DropColumn("dbo.TicketMessages", "BodyHtmlSanitized");
        }
    }
}
