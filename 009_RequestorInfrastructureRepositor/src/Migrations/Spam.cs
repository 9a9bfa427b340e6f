/*
 * Adds email blacklist storage: items, plus per-message log rows linked to service mailboxes. It
 * also adds spam flags on Tickets and Set flags on automation event logs and actions, and caps
 * AspNetUsers.Domain at 256 characters. Down reverses these changes, removing foreign keys and
 * indexes before the columns and tables they depend on.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Spam : DbMigration
    {
        public override void Up()
        {
            // Value carries a non-unique index, so nothing here prevents two items with the same
            // value.
            CreateTable(
                "dbo.EmailBlackListItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 256),
                        TotalBlocked = c.Int(nullable: false),
                        TotalProtocolsProcessed = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Value);
            
            // Each log row requires a service mailbox, while TicketId and EmailBlackListItemId are
            // nullable, so a row can exist without either; TicketId gets no foreign key.
            CreateTable(
                "dbo.EmailBlackListLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedUtc = c.DateTime(nullable: false),
                        TicketId = c.Int(),
                        MessageId = c.String(maxLength: 512),
                        MessageFrom = c.String(maxLength: 256),
                        MessageTo = c.String(maxLength: 256),
                        MessageSubject = c.String(maxLength: 998),
                        EmailBlackListItemId = c.Int(),
                        ServiceMailboxId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EmailBlackListItems", t => t.EmailBlackListItemId)
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailboxId)
                .Index(t => t.CreatedUtc)
                .Index(t => t.EmailBlackListItemId)
                .Index(t => t.ServiceMailboxId);
            
            AddColumn("dbo.Tickets", "MarkedAsSpam", c => c.Boolean(nullable: false));
            AddColumn("dbo.Tickets", "MarkedAsSpamUtc", c => c.DateTime());
            AddColumn("dbo.AutomationEventLogs", "Set", c => c.Boolean());
            AddColumn("dbo.AutomationEventActions", "Set", c => c.Boolean());
            // Domain goes from an unbounded string to 256 characters, and SQL Server rejects the
            // change if any existing value is longer.
            AlterColumn("dbo.AspNetUsers", "Domain", c => c.String(maxLength: 256));
            // The index on MarkedAsSpamUtc can only be created after the column above exists.
            CreateIndex("dbo.Tickets", "MarkedAsSpamUtc");
        }
        
        /// <summary>
        /// Foreign keys go first so the referenced tables can be dropped, and EmailBlackListLogs is
        /// dropped before EmailBlackListItems, which it references.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.EmailBlackListLogs", "ServiceMailboxId", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.EmailBlackListLogs", "EmailBlackListItemId", "dbo.EmailBlackListItems");
            DropIndex("dbo.EmailBlackListLogs", new[] { "ServiceMailboxId" });
            DropIndex("dbo.EmailBlackListLogs", new[] { "EmailBlackListItemId" });
            DropIndex("dbo.EmailBlackListLogs", new[] { "CreatedUtc" });
            DropIndex("dbo.EmailBlackListItems", new[] { "Value" });
            // This index is removed before the MarkedAsSpamUtc column, since SQL Server will not
            // drop an indexed column.
            DropIndex("dbo.Tickets", new[] { "MarkedAsSpamUtc" });
            AlterColumn("dbo.AspNetUsers", "Domain", c => c.String());
            DropColumn("dbo.AutomationEventActions", "Set");
            DropColumn("dbo.AutomationEventLogs", "Set");
            DropColumn("dbo.Tickets", "MarkedAsSpamUtc");
            DropColumn("dbo.Tickets", "MarkedAsSpam");
            DropTable("dbo.EmailBlackListLogs");
            DropTable("dbo.EmailBlackListItems");
        }
    }
}
