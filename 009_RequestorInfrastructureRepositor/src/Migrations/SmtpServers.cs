namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class SmtpServers : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SmtpServers));
        
        string IMigrationMetadata.Id
        {
            get { return "201808091351202_SmtpServers"; }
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
                "dbo.SmtpServers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsDefault = c.Boolean(nullable: false, defaultValue: false),
                        IsSystem = c.Boolean(nullable: false, defaultValue: false),
                        Enable = c.Boolean(nullable: false, defaultValue: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        Host = c.String(nullable: false),
                        Port = c.Int(nullable: false, defaultValue: 25),
                        Ssl = c.Boolean(nullable: false, defaultValue: false),
                        Username = c.String(),
                        Password = c.String(),
                    })
                .PrimaryKey(t => t.Id);

            Sql("INSERT INTO dbo.SmtpServers (IsDefault,IsSystem,Enable,Name,Host,Port,Ssl) VALUES(1,1,1,'Requestor SMTP','-',0,0)");

            AddColumn("dbo.ServiceMailboxes", "SmtpServerId", c => c.Int());
            AddColumn("dbo.EmailQueue", "SmtpServerId", c => c.Int());
            CreateIndex("dbo.ServiceMailboxes", "SmtpServerId");
            CreateIndex("dbo.EmailQueue", "SmtpServerId");
            AddForeignKey("dbo.ServiceMailboxes", "SmtpServerId", "dbo.SmtpServers", "Id");
            AddForeignKey("dbo.EmailQueue", "SmtpServerId", "dbo.SmtpServers", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.EmailQueue", "SmtpServerId", "dbo.SmtpServers");
            DropForeignKey("dbo.ServiceMailboxes", "SmtpServerId", "dbo.SmtpServers");
            DropIndex("dbo.EmailQueue", new[] { "SmtpServerId" });
            DropIndex("dbo.ServiceMailboxes", new[] { "SmtpServerId" });
            DropColumn("dbo.EmailQueue", "SmtpServerId");
            DropColumn("dbo.ServiceMailboxes", "SmtpServerId");
            DropTable("dbo.SmtpServers");
        }
    }
}
