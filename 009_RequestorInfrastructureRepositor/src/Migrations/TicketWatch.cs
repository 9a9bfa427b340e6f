/*
 * Creates TicketWatches, which records which user watches which ticket and when, and Down removes
 * it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketWatch : DbMigration
    {
        public override void Up()
        {
            // The composite key allows one watch per user and ticket, and cascade delete removes a
            // ticket's watches along with the ticket.
            CreateTable(
                "dbo.TicketWatches",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        TicketId = c.Int(nullable: false),
                        CreationDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketId })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
            
        }
        
        public override void Down()
        {
            // Reverses Up, removing the foreign key and index before the table.
            DropForeignKey("dbo.TicketWatches", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketWatches", new[] { "TicketId" });
            DropTable("dbo.TicketWatches");
        }
    }
}
