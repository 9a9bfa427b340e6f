using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class SmtpLog : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SmtpLog));
        
        string IMigrationMetadata.Id
        {
            get { return "201808141219399_SmtpLog"; }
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
            DropForeignKey("dbo.EmailQueue", "EmailQueueLogId", "dbo.EmailQueueLogs");
            DropIndex("dbo.EmailQueue", new[] { "EmailQueueLogId" });
            CreateTable(
                "dbo.SmtpLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedUtc = c.DateTime(nullable: false),
                        Host = c.String(nullable: false),
                        Recipients = c.String(nullable: false),
                        Subject = c.String(nullable: false, maxLength: 256),
                        UseTls = c.Boolean(nullable: false),
                        FromAddress = c.String(),
                        SmtpServerId = c.Int(),
                        UserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SmtpServers", t => t.SmtpServerId)
                .Index(t => t.CreatedUtc)
                .Index(t => t.SmtpServerId);
            
            DropColumn("dbo.EmailQueue", "EmailQueueLogId");
            DropTable("dbo.EmailQueueLogs");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.EmailQueueLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        QueuedUTC = c.DateTime(nullable: false),
                        SentUTC = c.DateTime(),
                        FromAddress = c.String(nullable: false),
                        Subject = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.EmailQueue", "EmailQueueLogId", c => c.Int(nullable: false));
            DropForeignKey("dbo.SmtpLogs", "SmtpServerId", "dbo.SmtpServers");
            DropIndex("dbo.SmtpLogs", new[] { "SmtpServerId" });
            DropIndex("dbo.SmtpLogs", new[] { "CreatedUTC" });
            DropTable("dbo.SmtpLogs");
            CreateIndex("dbo.EmailQueue", "EmailQueueLogId");
            AddForeignKey("dbo.EmailQueue", "EmailQueueLogId", "dbo.EmailQueueLogs", "Id", cascadeDelete: true);
        }
    }
}
