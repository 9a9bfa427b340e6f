using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class ChatBotWelcome : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatBotWelcome));
        
        string IMigrationMetadata.Id
        {
            get { return "202011051342412_ChatBotWelcome"; }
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
            AddColumn("dbo.ChatProfileBotConfigurations", "UseWelcomeMessage", c => c.Boolean());
            AddColumn("dbo.ChatProfileBotConfigurations", "WelcomeText", c => c.String());
            Sql(@"
                UPDATE dbo.ChatProfileBotConfigurations
                SET UseWelcomeMessage = 0
                WHERE Discriminator like 'ChatProfileIxlebexBotConfiguration';
            ");
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfileBotConfigurations", "WelcomeText");
            DropColumn("dbo.ChatProfileBotConfigurations", "UseWelcomeMessage");
        }
    }
}
