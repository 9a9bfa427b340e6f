/*
 * Replaces the integer EmailServerTypeValue column on ServiceMailboxes with a boolean
 * LeaveEmailsOnServer flag, and Down restores the old column shape.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceMailboxesIMAP : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable with a false default, so existing mailbox rows get false.
            AddColumn("dbo.ServiceMailboxes", "LeaveEmailsOnServer", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.ServiceMailboxes", "EmailServerTypeValue");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ServiceMailboxes", "EmailServerTypeValue", c => c.Int(nullable: false, defaultValue: 0));
            DropColumn("dbo.ServiceMailboxes", "LeaveEmailsOnServer");
        }
    }
}
