/*
 * Links queued e-mails to ticket user messages. Up adds a nullable key column, indexes it and adds
 * a foreign key to the messages table's Id. Down removes these in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class EmailQueueTicketUserMessage : DbMigration
    {
        public override void Up()
        {
            // Nullable int, so existing queue rows get NULL and need no backfill.
            AddColumn("dbo.EmailQueue", "TicketUserMessageId", c => c.Int());
            CreateIndex("dbo.EmailQueue", "TicketUserMessageId");
            AddForeignKey("dbo.EmailQueue", "TicketUserMessageId", "dbo.TicketUserMessages", "Id");
        }
        
        public override void Down()
        {
            // The foreign key is dropped first because the indexed column cannot be removed while
            // the constraint still references it.
            DropForeignKey("dbo.EmailQueue", "TicketUserMessageId", "dbo.TicketUserMessages");
            DropIndex("dbo.EmailQueue", new[] { "TicketUserMessageId" });
            DropColumn("dbo.EmailQueue", "TicketUserMessageId");
        }
    }
}
