/*
 * Entity Framework migration that adds a table holding one answer per custom form field per
 * ticket, with separate columns for text, numeric, integer, boolean and selected-item answers;
 * Down drops it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFormsInTicket : DbMigration 
    {
        public override void Up()
        {
            // The numeric, integer and boolean columns are non-nullable, so every row carries a
            // value in each of them whichever answer type is used; deleting a form field or ticket
            // cascades to its answer rows, but the selected-item key is optional and has no
            // cascade.
            CreateTable(
                "dbo.CustomFormFieldsInTickets",
                c => new
                    {
                        CustomFormFieldId = c.Int(nullable: false),
                        TicketId = c.Int(nullable: false),
                        TextAnswer = c.String(),
                        NumericAnswer = c.Double(nullable: false),
                        IntegerAnswer = c.Long(nullable: false),
                        BooleanAnswer = c.Boolean(nullable: false),
                        SelectedCustomFormFieldItemId = c.Int(),
                    })
                .PrimaryKey(t => new { t.CustomFormFieldId, t.TicketId })
                .ForeignKey("dbo.CustomFormFields", t => t.CustomFormFieldId, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .ForeignKey("dbo.CustomFormFieldItems", t => t.SelectedCustomFormFieldItemId)
                .Index(t => t.CustomFormFieldId)
                .Index(t => t.TicketId)
                .Index(t => t.SelectedCustomFormFieldItemId);
            
        }
        
        /// <summary>
        /// Removes the indexes, then the foreign keys, then the table, reversing Up.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "SelectedCustomFormFieldItemId" });
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "TicketId" });
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "CustomFormFieldId" });
            DropForeignKey("dbo.CustomFormFieldsInTickets", "SelectedCustomFormFieldItemId", "dbo.CustomFormFieldItems");
            DropForeignKey("dbo.CustomFormFieldsInTickets", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.CustomFormFieldsInTickets", "CustomFormFieldId", "dbo.CustomFormFields");
            DropTable("dbo.CustomFormFieldsInTickets");
        }
    }
}
