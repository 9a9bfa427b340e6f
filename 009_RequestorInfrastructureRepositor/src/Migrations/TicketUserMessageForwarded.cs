/*
 * Adds Subject and Forwarded columns to dbo.TicketMessages and derives Forwarded for existing user
 * messages.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketUserMessageForwarded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "Subject", c => c.String(maxLength: 450));
            AddColumn("dbo.TicketMessages", "Forwarded", c => c.Boolean());

            // Every user message first gets 0, so the next statement only has to set the matches;
            // other message kinds keep NULL.
            Sql("UPDATE TicketMessages SET Forwarded = 0 WHERE Discriminator = 'TicketUserMessage'");
            // A BodyHtml that starts with the fw-message div marks the message as both forwarded
            // and private.
            Sql("UPDATE TicketMessages SET Forwarded = 1, [Private] = 1 WHERE Discriminator = 'TicketUserMessage' AND BodyHtml LIKE '<div class=\"fw-message\">%'");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "Forwarded");
            DropColumn("dbo.TicketMessages", "Subject");
        }
    }
}
