/*
 * Entity Framework migration that creates the ChatCalls table, with each call tied to a chat
 * session, and drops the table again on rollback.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CreateChatCalls : DbMigration
    {
        public override void Up()
        {
            // SessionId is required and UserId may be null. Deleting a ChatSessions row also
            // deletes its calls through the cascading key. Both session and date are indexed for
            // lookups.
            CreateTable(
                "dbo.ChatCalls",
                c => new
                    {
                        UserId = c.String(maxLength: 184, unicode: false),
                        Id = c.Int(nullable: false, identity: true),
                        SessionId = c.String(nullable: false, maxLength: 50),
                        Date = c.DateTime(nullable: false),
                        Description = c.String(maxLength: 256),
                        Duration = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatSessions", t => t.SessionId, cascadeDelete: true)
                .Index(t => t.SessionId)
                .Index(t => t.Date);
            
        }
        
        public override void Down()
        {
            // Down reverses Up: the foreign key goes first, then both indexes, then the table.
            DropForeignKey("dbo.ChatCalls", "SessionId", "dbo.ChatSessions");
            DropIndex("dbo.ChatCalls", new[] { "Date" });
            DropIndex("dbo.ChatCalls", new[] { "SessionId" });
            DropTable("dbo.ChatCalls");
        }
    }
}
