namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ChatMessage_CallSession_Indexes : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatMessage_CallSession_Indexes));
        
        string IMigrationMetadata.Id
        {
            get { return "201710181349546_ChatMessage_CallSession_Indexes"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.String(nullable: false, maxLength: 50));
            CreateIndex("dbo.CallSessions", "RingingDateUtc");
            CreateIndex("dbo.CallSessions", "CallDate");
            CreateIndex("dbo.ChatMessages", "SessionId");
            CreateIndex("dbo.ChatMessages", "Date");
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions");
            DropIndex("dbo.ChatMessages", new[] { "Date" });
            DropIndex("dbo.ChatMessages", new[] { "SessionId" });
            DropIndex("dbo.CallSessions", new[] { "CallDate" });
            DropIndex("dbo.CallSessions", new[] { "RingingDateUtc" });
            AlterColumn("dbo.ChatMessages", "SessionId", c => c.String(maxLength: 50));
            CreateIndex("dbo.ChatMessages", "SessionId");
            AddForeignKey("dbo.ChatMessages", "SessionId", "dbo.ChatSessions", "Id");
        }
    }
}
