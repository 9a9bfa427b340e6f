/*
 * Adds storage for each ticket's boolean values of custom form field items, plus a boolean default
 * on each item. Up creates the link table and the new column, and Down removes them, dropping the
 * table's constraints before the table itself.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormCheckBoxList : DbMigration
    {
        public override void Up()
        {
            // Each row holds the checked state of one item of one field on one ticket, and the
            // three-part key allows at most one value for each such combination.
            CreateTable(
                "dbo.CustomFormFieldItemsInTickets",
                c => new
                    {
                        CustomFormFieldItemId = c.Int(nullable: false),
                        CustomFormFieldId = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        Value = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.CustomFormFieldItemId, t.CustomFormFieldId, t.TicketId })
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId)
                .ForeignKey("dbo.CustomFormFieldItems", t => t.CustomFormFieldItemId)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .ForeignKey("dbo.CustomFormFieldsInTickets", t => new { t.CustomFormFieldId, t.TicketId })
                .Index(t => t.CustomFormFieldItemId)
                .Index(t => new { t.CustomFormFieldId, t.TicketId });
            
            // Declared non-nullable, so every item row carries a default checked state.
            AddColumn("dbo.CustomFormFieldItems", "DefaultValueBoolean", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // All four foreign keys and both indexes are removed before DropTable, which runs
            // last.
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldId", "TicketId" }, "dbo.CustomFormFieldsInTickets");
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", "CustomFormFieldItemId", "dbo.CustomFormFieldItems");
            DropForeignKey("dbo.CustomFormFieldItemsInTickets", "CustomFormFieldId", "dbo.CustomFormFields");
            DropIndex("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldId", "TicketId" });
            DropIndex("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldItemId" });
            DropColumn("dbo.CustomFormFieldItems", "DefaultValueBoolean");
            DropTable("dbo.CustomFormFieldItemsInTickets");
        }
    }
}
