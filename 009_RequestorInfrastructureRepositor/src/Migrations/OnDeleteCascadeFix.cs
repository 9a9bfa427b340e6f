namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class OnDeleteCascadeFix : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(OnDeleteCascadeFix));
        
        public override void Up()
        {
            DropForeignKey("dbo.ChatMessengerUsers", "UserProviderKey", "dbo.AspNetUsers");
            Sql(@"DELETE FROM dbo.ChatMessengerUsers WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");
            AddForeignKey("dbo.ChatMessengerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            DropForeignKey("dbo.ChatMessengerUserSettings", "UserProviderKey", "dbo.AspNetUsers");
            Sql(@"DELETE FROM dbo.ChatMessengerUserSettings WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");
            AddForeignKey("dbo.ChatMessengerUserSettings", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            DropForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers");
            AddForeignKey("dbo.CustomerUsers", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            DropForeignKey("dbo.StopWatches", "UserId", "dbo.AspNetUsers");
            AddForeignKey("dbo.StopWatches", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            DropForeignKey("dbo.CallDashboards", "UserId", "dbo.AspNetUsers");
            AddForeignKey("dbo.CallDashboards", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            DropForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.MissedChatUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.ChatProfileUserAndEmails", new[] { "UserId" });
            DropIndex("dbo.MissedChatUserAndEmails", new[] { "UserId" });
            AlterColumn("dbo.ChatProfileUserAndEmails", "UserId", c => c.String(unicode: false, fixedLength: true));
            AlterColumn("dbo.MissedChatUserAndEmails", "UserId", c => c.String(unicode: false, fixedLength: true));
            Sql(@"DELETE FROM dbo.ChatProfileOperators WHERE UserProviderKey NOT IN (SELECT Id FROM AspNetUsers)");
            CreateIndex("dbo.ChatProfileOperators", "UserProviderKey");
            CreateIndex("dbo.ChatProfileUserAndEmails", "UserId");
            CreateIndex("dbo.MissedChatUserAndEmails", "UserId");
            AddForeignKey("dbo.ChatProfileOperators", "UserProviderKey", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.MissedChatUserAndEmails", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.MissedChatUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ChatProfileOperators", "UserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.MissedChatUserAndEmails", new[] { "UserId" });
            DropIndex("dbo.ChatProfileUserAndEmails", new[] { "UserId" });
            DropIndex("dbo.ChatProfileOperators", new[] { "UserProviderKey" });
            AlterColumn("dbo.MissedChatUserAndEmails", "UserId", c => c.String(nullable: false, unicode: false, fixedLength: true));
            AlterColumn("dbo.ChatProfileUserAndEmails", "UserId", c => c.String(nullable: false, unicode: false, fixedLength: true));
            CreateIndex("dbo.MissedChatUserAndEmails", "UserId");
            CreateIndex("dbo.ChatProfileUserAndEmails", "UserId");
            AddForeignKey("dbo.MissedChatUserAndEmails", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChatProfileUserAndEmails", "UserId", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201910080913074_OnDeleteCascadeFix"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
