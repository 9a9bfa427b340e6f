/*
 * Adds a nullable CloseTicketWhenDeclined flag to both approval item tables and fills existing
 * rows with false; Down drops both columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ApprovalsUpdate1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ApprovalItems", "CloseTicketWhenDeclined", c => c.Boolean());
            AddColumn("dbo.TicketApprovalItems", "CloseTicketWhenDeclined", c => c.Boolean());

            // Must run after the AddColumn calls. The columns stay nullable with no default, so
            // rows inserted later without a value hold NULL.
            Sql(@"UPDATE dbo.ApprovalItems SET CloseTicketWhenDeclined = 0");
            Sql(@"UPDATE dbo.TicketApprovalItems SET CloseTicketWhenDeclined = 0");
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketApprovalItems", "CloseTicketWhenDeclined");
            DropColumn("dbo.ApprovalItems", "CloseTicketWhenDeclined");
        }
    }
}
