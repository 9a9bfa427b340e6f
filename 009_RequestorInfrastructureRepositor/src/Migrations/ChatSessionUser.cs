/*
 * Ties chat sessions to users: Up adds a nullable, indexed UserId column keyed to AspNetUsers.Id,
 * and Down removes it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ChatSessionUser : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ChatSessions", "UserId", c => c.String(maxLength: 184));
            CreateIndex("dbo.ChatSessions", "UserId");
            AddForeignKey("dbo.ChatSessions", "UserId", "dbo.AspNetUsers", "Id");
        }
        
        public override void Down()
        {
            // Steps run in reverse order, so the foreign key and index are gone before the column
            // they use is dropped.
            DropForeignKey("dbo.ChatSessions", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.ChatSessions", new[] { "UserId" });
            DropColumn("dbo.ChatSessions", "UserId");
        }
    }
}
