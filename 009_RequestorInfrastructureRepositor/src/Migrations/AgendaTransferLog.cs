namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AgendaTransferLog : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AgendaTransferLog));
        
        public override void Up()
        {
            CreateTable(
                "dbo.AgendaTransferLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DateLog = c.DateTime(nullable: false),
                        UserName = c.String(nullable: false, unicode: false, fixedLength: true),
                        TransferAction = c.String(nullable: false),
                        TransferType = c.String(nullable: false, unicode: false, fixedLength: true),
                        SourceAgendaName = c.String(nullable: false),
                        SourceAdminId = c.String(nullable: false, unicode: false, fixedLength: true),
                        DestinationAgendaName = c.String(nullable: false),
                        DestinationAdminId = c.String(nullable: false, unicode: false, fixedLength: true),
                        TicketCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AgendaTransferLogTickets",
                c => new
                    {
                        AgendaTransferLog_Id = c.Int(nullable: false),
                        Ticket_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AgendaTransferLog_Id, t.Ticket_Id })
                .ForeignKey("dbo.AgendaTransferLogs", t => t.AgendaTransferLog_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.Ticket_Id, cascadeDelete: true)
                .Index(t => t.AgendaTransferLog_Id)
                .Index(t => t.Ticket_Id);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.AgendaTransferLogTickets", "Ticket_Id", "dbo.Tickets");
            DropForeignKey("dbo.AgendaTransferLogTickets", "AgendaTransferLog_Id", "dbo.AgendaTransferLogs");
            DropIndex("dbo.AgendaTransferLogTickets", new[] { "Ticket_Id" });
            DropIndex("dbo.AgendaTransferLogTickets", new[] { "AgendaTransferLog_Id" });
            DropTable("dbo.AgendaTransferLogTickets");
            DropTable("dbo.AgendaTransferLogs");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201910141411045_AgendaTransferLog"; }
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
