/*
 * Adds a nullable DateValue column to both ticket custom-field tables so that a field can hold a
 * date; Down drops the two columns again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomFieldForTicketAddDate : DbMigration
    {
        public override void Up()
        {
            // Calling c.DateTime() without a nullable argument leaves the column nullable, so
            // existing rows get null.
            AddColumn("dbo.CustomFieldsInTickets", "DateValue", c => c.DateTime());
            AddColumn("dbo.CustomFormFieldsInTickets", "DateValue", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomFormFieldsInTickets", "DateValue");
            DropColumn("dbo.CustomFieldsInTickets", "DateValue");
        }
    }
}
