namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class ChatProfileEvolution1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatProfileEvolution1));
        
        public override void Up()
        {
            CreateTable(
                "dbo.MissedChatUserAndEmails",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.String(nullable: false, maxLength: 184),
                        EmailAddress = c.String(maxLength: 256),
                        ChatProfileId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChatProfiles", t => t.ChatProfileId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId)
                .Index(t => t.ChatProfileId);
            
            AddColumn("dbo.ChatProfiles", "MissedChatEnableSendEmail", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatProfiles", "OperatorMessageBackgroundColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "OperatorMessageTextColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "GuestMessageBackgroundColor", c => c.String(maxLength: 32));
            AddColumn("dbo.ChatProfiles", "GuestMessageTextColor", c => c.String(maxLength: 32));
            Sql("DELETE FROM dbo.ChatProfileUserAndEmails WHERE UserProviderKey NOT IN (SELECT Id FROM AspNetUsers)");
            RenameColumn("dbo.ChatProfileUserAndEmails", "UserProviderKey", "UserId");
            CreateIndex("dbo.ChatProfileUserAndEmails", "UserId");
            AddForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.MissedChatUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.MissedChatUserAndEmails", "ChatProfileId", "dbo.ChatProfiles");
            DropIndex("dbo.MissedChatUserAndEmails", new[] { "ChatProfileId" });
            DropIndex("dbo.MissedChatUserAndEmails", new[] { "UserId" });
            DropIndex("dbo.ChatProfileUserAndEmails", new[] { "UserId" });
            RenameColumn("dbo.ChatProfileUserAndEmails", "UserId", "UserProviderKey");
            DropColumn("dbo.ChatProfiles", "MissedChatEnableSendEmail");
            DropColumn("dbo.ChatProfiles", "GuestMessageTextColor");
            DropColumn("dbo.ChatProfiles", "GuestMessageBackgroundColor");
            DropColumn("dbo.ChatProfiles", "OperatorMessageTextColor");
            DropColumn("dbo.ChatProfiles", "OperatorMessageBackgroundColor");
            DropTable("dbo.MissedChatUserAndEmails");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201809241832155_ChatProfileEvolution1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
