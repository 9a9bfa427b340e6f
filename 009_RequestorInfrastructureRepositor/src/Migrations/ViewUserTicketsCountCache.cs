namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ViewUserTicketsCountCache : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(ViewUserTicketsCountCache));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201703031240372_ViewUserTicketsCountCache"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.ViewUserTicketsCountCache",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        Archive = c.Boolean(nullable: false),
                        ViewId = c.Int(nullable: false),
                        TicketsCount = c.Int(),
                        LastModified = c.DateTime(),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.Archive, t.ViewId })
                .ForeignKey("dbo.Views", t => t.ViewId, cascadeDelete: true)
                .Index(t => t.ViewId);
            
            AddColumn("dbo.Views", "AllTickets", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ViewUserTicketsCountCache", "ViewId", "dbo.Views");
            DropIndex("dbo.ViewUserTicketsCountCache", new[] { "ViewId" });
            DropColumn("dbo.Views", "AllTickets");
            DropTable("dbo.ViewUserTicketsCountCache");
        }
    }
}
