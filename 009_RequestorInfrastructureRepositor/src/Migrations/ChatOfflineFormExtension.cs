/*
 * Adds five offline-form settings columns to the ChatProfiles table when the migration is applied,
 * and removes them again on rollback. Down drops the columns in the reverse of the order Up adds
 * them.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatOfflineFormExtension : DbMigration
    {
        public override void Up()
        {
            // This is the only one of the five columns left nullable, so existing profiles hold
            // null here.
            AddColumn("dbo.ChatProfiles", "OfflineFormServiceTreeId", c => c.String());
            AddColumn("dbo.ChatProfiles", "OfflineFormTicketType", c => c.Int(nullable: false));
            AddColumn("dbo.ChatProfiles", "OfflineFormMailboxId", c => c.Int(nullable: false));
            // Existing profiles start with email sending enabled, because this is the only new
            // column given an explicit default.
            AddColumn("dbo.ChatProfiles", "OfflineFormEnableSendEmail", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.ChatProfiles", "OfflineFormEnableCreateTicket", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfiles", "OfflineFormEnableCreateTicket");
            DropColumn("dbo.ChatProfiles", "OfflineFormEnableSendEmail");
            DropColumn("dbo.ChatProfiles", "OfflineFormMailboxId");
            DropColumn("dbo.ChatProfiles", "OfflineFormTicketType");
            DropColumn("dbo.ChatProfiles", "OfflineFormServiceTreeId");
        }
    }
}
