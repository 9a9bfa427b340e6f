/*
 * Adds a required integer Index column to both approving-user tables and lets CreatedUTC on the
 * ticket table hold NULL. Down undoes these steps in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ApprovalsUpdate2 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ApprovalItemApprovingUsers", "Index", c => c.Int(nullable: false));
            AddColumn("dbo.TicketApprovalItemApprovingUsers", "Index", c => c.Int(nullable: false));
            AlterColumn("dbo.TicketApprovalItemApprovingUsers", "CreatedUTC", c => c.DateTime());
        }
        
        public override void Down()
        {
            // Making CreatedUTC required again fails if any row stored NULL in it after Up ran.
            AlterColumn("dbo.TicketApprovalItemApprovingUsers", "CreatedUTC", c => c.DateTime(nullable: false));
            DropColumn("dbo.TicketApprovalItemApprovingUsers", "Index");
            DropColumn("dbo.ApprovalItemApprovingUsers", "Index");
        }
    }
}
