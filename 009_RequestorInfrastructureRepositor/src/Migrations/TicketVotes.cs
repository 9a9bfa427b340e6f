/*
 * Creates a TicketVotes table holding at most one vote per user per ticket, tied to Tickets; Down
 * removes it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketVotes : DbMigration
    {
        public override void Up()
        {
            // UserProviderKey is non-Unicode text of at most 184 characters and forms the key
            // together with TicketId, so a repeat vote is rejected; cascade delete removes a
            // ticket's votes with it.
            CreateTable(
                "dbo.TicketVotes",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        TicketId = c.Int(nullable: false),
                        FullName = c.String(maxLength: 256),
                        VoteTimestamp = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TicketId })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TicketVotes", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketVotes", new[] { "TicketId" });
            DropTable("dbo.TicketVotes");
        }
    }
}
