namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class WebhookAddBasicAuthentication : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(WebhookAddBasicAuthentication));
        
        string IMigrationMetadata.Id
        {
            get { return "201802261119589_WebhookAddBasicAuthentication"; }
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
            AddColumn("dbo.AutomationEventActions", "UserName", c => c.String(maxLength: 255));
            AddColumn("dbo.AutomationEventActions", "Password", c => c.String(maxLength: 255));
            AddColumn("dbo.AutomationEventActions", "Authentication", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AutomationEventActions", "Authentication");
            DropColumn("dbo.AutomationEventActions", "Password");
            DropColumn("dbo.AutomationEventActions", "UserName");
        }
    }
}
