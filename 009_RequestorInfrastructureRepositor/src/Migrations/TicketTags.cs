namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class TicketTags : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(TicketTags));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201601051306215_TicketTags"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return this.Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.TicketTagTickets",
                c => new
                    {
                        TicketTag_Id = c.Int(nullable: false),
                        Ticket_Id = c.Int(nullable: false),
                        CreatedBy = c.String(nullable: false, maxLength: 184, unicode: false),
                        CreatedOn = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketTag_Id, t.Ticket_Id })
                .ForeignKey("dbo.Tickets", t => t.Ticket_Id, cascadeDelete: true)
                .ForeignKey("dbo.TicketTags", t => t.TicketTag_Id, cascadeDelete: true)
                .Index(t => t.TicketTag_Id)
                .Index(t => t.Ticket_Id);
            
            CreateTable(
                "dbo.TicketTags",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 120),
                        NameLower = c.String(nullable: false, maxLength: 120),
                        Hidden = c.Boolean(nullable: false),
                        HexColor = c.String(),
                        HexBackgroundColor = c.String(),
                        HexBorderColor = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.NameLower, unique: true);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TicketTagTickets", "TicketTag_Id", "dbo.TicketTags");
            DropForeignKey("dbo.TicketTagTickets", "Ticket_Id", "dbo.Tickets");
            DropIndex("dbo.TicketTags", new[] { "NameLower" });
            DropIndex("dbo.TicketTagTickets", new[] { "Ticket_Id" });
            DropIndex("dbo.TicketTagTickets", new[] { "TicketTag_Id" });
            DropTable("dbo.TicketTags");
            DropTable("dbo.TicketTagTickets");
        }
    }
}
