using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class UseChatBotFormFlow : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UseChatBotFormFlow));
        
        string IMigrationMetadata.Id
        {
            get { return "202011181426023_UseChatBotFormFlow"; }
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
            AddColumn("dbo.ChatProfileBotConfigurations", "UseChatBotFormFlow", c => c.Boolean(nullable: false));
            AddColumn("dbo.ChatProfileBotConfigurations", "FormWelcomeText", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ChatProfileBotConfigurations", "FormWelcomeText");
            DropColumn("dbo.ChatProfileBotConfigurations", "UseChatBotFormFlow");
        }
    }
}
