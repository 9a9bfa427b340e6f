/*
 * Adds highlighter settings to chat profiles and their texts, and removes the foreign key from
 * offline form sendings to chat sessions; Down restores that key and drops the added columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatHighlighter : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.ChatOfflineFormSendings", "FK_dbo.ChatOfflineFormSendings_dbo.ChatSessions_ChatSessionId");
            AddColumn("dbo.ChatProfiles", "HighlighterBorderColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "HighlighterBackgroundColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "HighlighterTextColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "EnableHighlighter", c => c.Boolean(nullable: false));
            // With no maxLength, this text column has no length limit, unlike the 32-character
            // colour columns.
            AddColumn("dbo.ChatProfileTexts", "HighlighterText", c => c.String());
        }
        
        public override void Down()
        {
            // Recreates the key on ChatSessionId against the ChatSessions primary key, undoing the
            // first step of Up.
            AddForeignKey("dbo.ChatOfflineFormSendings", "ChatSessionId", "dbo.ChatSessions");
            DropColumn("dbo.ChatProfileTexts", "HighlighterText");
            DropColumn("dbo.ChatProfiles", "EnableHighlighter");
            DropColumn("dbo.ChatProfiles", "HighlighterTextColor");
            DropColumn("dbo.ChatProfiles", "HighlighterBackgroundColor");
            DropColumn("dbo.ChatProfiles", "HighlighterBorderColor");
        }
    }
}
