namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AutomationEventsWebhook : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AutomationEventsWebhook));
        
        string IMigrationMetadata.Id
        {
            get { return "201802171341099_AutomationEventsWebhook"; }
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
            AddColumn("dbo.AutomationEventLogs", "Response", c => c.String());
            AddColumn("dbo.AutomationEventActions", "FormMethod", c => c.Int(nullable: false));
            AddColumn("dbo.AutomationEventActions", "ContentType", c => c.Int(nullable: false));
            AddColumn("dbo.AutomationEventActions", "Url", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AutomationEventActions", "Url");
            DropColumn("dbo.AutomationEventActions", "ContentType");
            DropColumn("dbo.AutomationEventActions", "FormMethod");
            DropColumn("dbo.AutomationEventLogs", "Response");
        }
    }
}
