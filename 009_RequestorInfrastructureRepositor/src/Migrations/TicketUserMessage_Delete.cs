/*
 * Adds nullable Deleted and DeletedTimeUTC columns to TicketMessages and drops them again on
 * rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketUserMessage_Delete : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "Deleted", c => c.Boolean());
            AddColumn("dbo.TicketMessages", "DeletedTimeUTC", c => c.DateTime());
            // Only rows whose Discriminator is TicketUserMessage get Deleted set to false; other
            // message kinds keep null, and DeletedTimeUTC stays null everywhere.
            Sql("UPDATE dbo.TicketMessages SET Deleted = 0 WHERE Discriminator = 'TicketUserMessage'");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "DeletedTimeUTC");
            DropColumn("dbo.TicketMessages", "Deleted");
        }
    }
}
