/*
 * Creates a table of other-requestor ticket references keyed on ticket and reference; Down removes
 * it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketOtherRequestorTicketRefs : DbMigration
    {
        public override void Up()
        {
            // The composite key allows many references per ticket but no duplicate pair; deleting
            // a ticket cascades to its rows.
            CreateTable(
                "dbo.TicketOtherRequestorTicketRefs",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        TicketREF = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => new { t.TicketId, t.TicketREF })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
            
        }
        
        public override void Down()
        {
            // Drops the key and index before the table, reversing the order in which Up built
            // them.
            DropForeignKey("dbo.TicketOtherRequestorTicketRefs", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketOtherRequestorTicketRefs", new[] { "TicketId" });
            DropTable("dbo.TicketOtherRequestorTicketRefs");
        }
    }
}
