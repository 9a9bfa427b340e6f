namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AutomaticTicketAssignmentLogs : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AutomaticTicketAssignmentLogs));
        
        string IMigrationMetadata.Id
        {
            get { return "201710062217213_AutomaticTicketAssignmentLogs"; }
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
                "dbo.AutomaticTicketAssignmentLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedUtc = c.DateTime(nullable: false),
                        AutomaticTicketAssignmentId = c.Int(),
                        TicketId = c.Int(),
                        DisplayName = c.String(maxLength: 256),
                        UserId = c.Int(),
                        Username = c.String(maxLength: 20),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        Log = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomaticTicketAssignments", t => t.AutomaticTicketAssignmentId)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .ForeignKey("dbo.AspNetUsers", t => t.UserProviderKey)
                .Index(t => t.CreatedUtc)
                .Index(t => t.AutomaticTicketAssignmentId)
                .Index(t => t.TicketId)
                .Index(t => t.UserProviderKey);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.AutomaticTicketAssignmentLogs", "UserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.AutomaticTicketAssignmentLogs", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.AutomaticTicketAssignmentLogs", "AutomaticTicketAssignmentId", "dbo.AutomaticTicketAssignments");
            DropIndex("dbo.AutomaticTicketAssignmentLogs", new[] { "UserProviderKey" });
            DropIndex("dbo.AutomaticTicketAssignmentLogs", new[] { "TicketId" });
            DropIndex("dbo.AutomaticTicketAssignmentLogs", new[] { "AutomaticTicketAssignmentId" });
            DropIndex("dbo.AutomaticTicketAssignmentLogs", new[] { "CreatedUtc" });
            DropTable("dbo.AutomaticTicketAssignmentLogs");
        }
    }
}
