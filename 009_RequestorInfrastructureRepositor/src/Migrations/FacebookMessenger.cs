/*
 * Creates a table of Facebook pages owned by chat profiles, links each chat session to at most one
 * page, and reworks the spot columns on messenger user sessions. Down undoes these changes,
 * removing constraints before the objects they reference.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class FacebookMessenger : DbMigration
    {
        public override void Up()
        {
            // The Id is a varchar(128) string key, not an identity column, so inserts must supply
            // it. Deleting a chat profile also deletes its pages through the cascade.
            CreateTable(
                "dbo.ChatProfileFacebookPages",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128, unicode: false),
                        ChatProfileId = c.Int(nullable: false),
                        FacebookPageName = c.String(maxLength: 200),
                        DefaultOnInbox = c.Boolean(nullable: false),
                        RequestorSubscribed = c.String(maxLength: 255, unicode: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId, cascadeDelete: true)
                .Index(t => t.ChatProfileId);
            
            AddColumn("dbo.ChatSessions", "FacebookPageId", c => c.String(maxLength: 128, unicode: false));
            // Renaming keeps the stored LastSpot values under the new name instead of dropping
            // them.
            RenameColumn(table: "dbo.ChatMessengerUserSessions", name: "LastSpot", newName: "SpotTimestamp");
            AddColumn("dbo.ChatMessengerUserSessions", "SpotMessageId", c => c.Int(nullable: false));
            CreateIndex("dbo.ChatSessions", "FacebookPageId");
            // This runs last because both the new table and the FacebookPageId column must already
            // exist. No cascade is set, so a page that sessions still reference cannot be deleted.
            AddForeignKey("dbo.ChatSessions", "FacebookPageId", "dbo.ChatProfileFacebookPages", "Id");
        }
        
        public override void Down()
        {
            RenameColumn(table: "dbo.ChatMessengerUserSessions", name: "SpotTimestamp", newName: "LastSpot");
            // Both foreign keys are dropped before the indexes and the table they depend on.
            DropForeignKey("dbo.ChatSessions", "FacebookPageId", "dbo.ChatProfileFacebookPages");
            DropForeignKey("dbo.ChatProfileFacebookPages", "ChatProfileId", "dbo.ChatProfiles");
            DropIndex("dbo.ChatProfileFacebookPages", new[] { "ChatProfileId" });
            DropIndex("dbo.ChatSessions", new[] { "FacebookPageId" });
            DropColumn("dbo.ChatMessengerUserSessions", "SpotMessageId");
            DropColumn("dbo.ChatSessions", "FacebookPageId");
            DropTable("dbo.ChatProfileFacebookPages");
        }
    }
}
