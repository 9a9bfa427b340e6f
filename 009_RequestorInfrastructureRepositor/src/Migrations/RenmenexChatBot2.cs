/*
 * Adds two string columns, RenmenexChatBotNluKB and RenmenexChatBotQnAKbName, to ChatProfiles;
 * Down drops them in the reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class RenmenexChatBot2 : DbMigration
    {
        public override void Up()
        {
            // These columns are nullable and have no default, so existing rows simply hold null.
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotNluKB", c => c.String());
            AddColumn("dbo.ChatProfiles", "RenmenexChatBotQnAKbName", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotQnAKbName");
            DropColumn("dbo.ChatProfiles", "RenmenexChatBotNluKB");
        }
    }
}
