/*
 * Adds dbo.TicketMerges, which records that one ticket was merged into another, by which user and
 * when. It also adds a nullable MergedFromTicketId to dbo.TicketUserMessages that points at
 * dbo.Tickets, and Down takes these out again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketMerge : DbMigration
    {
        public override void Up()
        {
            // The composite key allows only one row for each pair of primary and merged ticket
            // ids, and both columns reference dbo.Tickets with an index of their own.
            CreateTable(
                "dbo.TicketMerges",
                c => new
                    {
                        TicketIdPrimary = c.Int(nullable: false),
                        TicketIdMerged = c.Int(nullable: false),
                        UserId = c.String(nullable: false, maxLength: 184, unicode: false),
                        MergeDateUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketIdPrimary, t.TicketIdMerged })
                .ForeignKey("dbo.Tickets", t => t.TicketIdMerged)
                .ForeignKey("dbo.Tickets", t => t.TicketIdPrimary)
                .Index(t => t.TicketIdPrimary)
                .Index(t => t.TicketIdMerged);
            
            // The column is nullable, so existing messages keep null; it is indexed and then given
            // its foreign key to Tickets.Id.
            AddColumn("dbo.TicketUserMessages", "MergedFromTicketId", c => c.Int());
            CreateIndex("dbo.TicketUserMessages", "MergedFromTicketId");
            AddForeignKey("dbo.TicketUserMessages", "MergedFromTicketId", "dbo.Tickets", "Id");
        }
        
        public override void Down()
        {
            // Foreign keys go first, because a column or table cannot be dropped while a
            // constraint still refers to it.
            DropForeignKey("dbo.TicketUserMessages", "MergedFromTicketId", "dbo.Tickets");
            DropForeignKey("dbo.TicketMerges", "TicketIdPrimary", "dbo.Tickets");
            DropForeignKey("dbo.TicketMerges", "TicketIdMerged", "dbo.Tickets");
            DropIndex("dbo.TicketUserMessages", new[] { "MergedFromTicketId" });
            DropIndex("dbo.TicketMerges", new[] { "TicketIdMerged" });
            DropIndex("dbo.TicketMerges", new[] { "TicketIdPrimary" });
            DropColumn("dbo.TicketUserMessages", "MergedFromTicketId");
            DropTable("dbo.TicketMerges");
        }
    }
}
