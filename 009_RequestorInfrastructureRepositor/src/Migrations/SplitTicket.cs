/*
 * Adds a nullable SplitTicketId column on TicketMessages that references Tickets.Id and is
 * indexed. Down removes the key, the index and the column in the opposite order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class SplitTicket : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "SplitTicketId", c => c.Int());
            CreateIndex("dbo.TicketMessages", "SplitTicketId");
            AddForeignKey("dbo.TicketMessages", "SplitTicketId", "dbo.Tickets", "Id");
        }
        
        public override void Down()
        {
            // The foreign key has to be dropped before the index and the column it depends on.
            DropForeignKey("dbo.TicketMessages", "SplitTicketId", "dbo.Tickets");
            DropIndex("dbo.TicketMessages", new[] { "SplitTicketId" });
            DropColumn("dbo.TicketMessages", "SplitTicketId");
        }
    }
}
