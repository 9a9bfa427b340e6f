namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class NotificationEmailFilterEmailDomain : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NotificationEmailFilterEmailDomain));
        
        string IMigrationMetadata.Id
        {
            get { return "202003231636252_NotificationEmailFilterEmailDomain"; }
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
            CreateTable(
                "dbo.NotificationEmailFilterEmailDomains",
                c => new
                    {
                        NotificationEmailFilterId = c.Int(nullable: false),
                        Domain = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => new { t.NotificationEmailFilterId, t.Domain })
                .ForeignKey("dbo.NotificationEmailFilters", t => t.NotificationEmailFilterId, cascadeDelete: true)
                .Index(t => t.NotificationEmailFilterId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.NotificationEmailFilterEmailDomains", "NotificationEmailFilterId", "dbo.NotificationEmailFilters");
            DropIndex("dbo.NotificationEmailFilterEmailDomains", new[] { "NotificationEmailFilterId" });
            DropTable("dbo.NotificationEmailFilterEmailDomains");
        }
    }
}
