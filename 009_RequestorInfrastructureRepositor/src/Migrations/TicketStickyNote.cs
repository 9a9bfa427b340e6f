/*
 * Creates the TicketStickyNotes table, where each note belongs to one ticket and has author keys,
 * text, a hidden flag and UTC timestamps. Down removes it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketStickyNote : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key, and TicketId is required and indexed. Deleting a ticket
            // cascades to its notes. UserProviderKey is non-Unicode up to 184 characters,
            // AgentProviderKey holds up to 32, and EventDateUtc may be null.
            CreateTable(
                "dbo.TicketStickyNotes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        AgentProviderKey = c.String(maxLength: 32),
                        Text = c.String(),
                        Hidden = c.Boolean(nullable: false),
                        CreateDateUtc = c.DateTime(nullable: false),
                        EventDateUtc = c.DateTime(),
                        TicketId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId);
        }
        
        public override void Down()
        {
            // The foreign key and index go before the table, reversing Up.
            DropForeignKey("dbo.TicketStickyNotes", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketStickyNotes", new[] { "TicketId" });
            DropTable("dbo.TicketStickyNotes");
        }
    }
}
