/*
 * Adds five RenmenexChatBot settings columns to ChatProfiles: an enabled flag, a URL, credential
 * name and password strings, and a message delay. Down drops them in the reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class RenmenexChatBot : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable with a default of false, so existing ChatProfiles rows
            // get a value when it is added.
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotEnabled", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotUrl", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotCredName", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotCredPassword", c => c.String());
            // The default of 0 is there for the same reason, while the three string columns stay
            // nullable.
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotMessageDelay", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotMessageDelay");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotCredPassword");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotCredName");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotUrl");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotEnabled");
        }
    }
}
