/*
 * Widens the email schema from a single recipient address to To, Cc and Bcc lists. TicketMessages
 * gains Cc and Bcc columns, and EmailQueue and EmailQueueLogs rename their single ToAddress column
 * to a plural name. Down undoes each step in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketMessage_SentViaOutboundEmailCopies : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "SentViaOutboundEmailCc", c => c.String());
            AddColumn("dbo.TicketMessages", "SentViaOutboundEmailBcc", c => c.String());
            // Renames the column created by the TicketUserMessageReceivedEmailDetails migration,
            // so that migration must be applied first.
            RenameColumn(table: "dbo.TicketMessages", name: "DeliveredEmailCC", newName: "DeliveredEmailCc");
            RenameColumn(table: "dbo.EmailQueue", name: "ToAddress", newName: "EmailsTo");
            // This must follow the rename because it addresses the column by its new name. Leaving
            // out maxLength makes the column an unbounded string, so several addresses fit.
            AlterColumn("dbo.EmailQueue", "EmailsTo", c => c.String(nullable: false));
            AddColumn("dbo.EmailQueue", "EmailsToCc", c => c.String());
            AddColumn("dbo.EmailQueue", "EmailsToBcc", c => c.String());
            RenameColumn(table: "dbo.EmailQueueLogs", name: "ToAddress", newName: "ToAddresses");
            AlterColumn("dbo.EmailQueueLogs", "ToAddresses", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Down alters the column before renaming it back, mirroring Up, and restores the
            // 256-character limit.
            AlterColumn("dbo.EmailQueueLogs", "ToAddresses", c => c.String(nullable: false, maxLength: 256));
            RenameColumn(table: "dbo.EmailQueueLogs", name: "ToAddresses", newName: "ToAddress");
            DropColumn("dbo.EmailQueue", "EmailsToBcc");
            DropColumn("dbo.EmailQueue", "EmailsToCc");
            AlterColumn("dbo.EmailQueue", "EmailsTo", c => c.String(nullable: false, maxLength: 256));
            RenameColumn(table: "dbo.EmailQueue", name: "EmailsTo", newName: "ToAddress");
            RenameColumn(table: "dbo.TicketMessages", name: "DeliveredEmailCc", newName: "DeliveredEmailCC");
            DropColumn("dbo.TicketMessages", "SentViaOutboundEmailBcc");
            DropColumn("dbo.TicketMessages", "SentViaOutboundEmailCc");
        }
    }
}
