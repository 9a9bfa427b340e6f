namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class CustomerTags : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.TicketTags", new[] { "NameLower" });
            CreateIndex("dbo.TicketTags", "NameLower", unique:false);
            RenameColumn(table: "dbo.TicketTagTickets", name: "TicketTag_Id", newName: "Tag_Id");
            AddColumn("dbo.TicketTags", "Type", c => c.Int(nullable: false));
            Sql($"UPDATE dbo.TicketTags SET Type = {(int)Requestor.Domain.Model.Enumerations.TagTypeEnum.Ticket}");
            RenameTable(name: "dbo.TicketTags", newName: "Tags");
            RenameTable(name: "dbo.TicketTagTickets", newName: "TicketTags");
            CreateTable(
                "dbo.CustomerTags",
                c => new
                    {
                        TagId = c.Int(nullable: false),
                        CustomerId = c.Int(nullable: false),
                        CreatorKey = c.String(nullable: false, maxLength: 184),
                        CreatedUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TagId, t.CustomerId })
                .ForeignKey("dbo.Customers", t => t.CustomerId, cascadeDelete: true)
                .ForeignKey("dbo.Tags", t => t.TagId, cascadeDelete: true)
                .Index(t => t.TagId)
                .Index(t => t.CustomerId);
            
            CreateTable(
                "dbo.UserTags",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184),
                        TagId = c.Int(nullable: false),
                        CreatorKey = c.String(nullable: false, maxLength: 184),
                        CreatedUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.TagId })
                .ForeignKey("dbo.Tags", t => t.TagId, cascadeDelete: true)
                .Index(t => t.TagId);
        }
        
        public override void Down()
        {
            DropIndex("dbo.Tags", new[] { "NameLower" });
            DropColumn("dbo.Tags", "Type");
            CreateIndex("dbo.Tags", "NameLower", unique: true);
            RenameTable(name: "TicketTags", newName: "TicketTagTickets");
            RenameTable(name: "Tags", newName: "TicketTags");
            RenameColumn(table: "dbo.TicketTagTickets", name: "Tag_Id", newName: "TicketTag_Id");
            DropForeignKey("dbo.CustomerTags", "TagId", "dbo.Tags");
            DropForeignKey("dbo.UserTags", "TagId", "dbo.Tags");
            DropForeignKey("dbo.CustomerTags", "CustomerId", "dbo.Customers");
            DropIndex("dbo.UserTags", new[] { "TagId" });
            DropIndex("dbo.CustomerTags", new[] { "CustomerId" });
            DropIndex("dbo.CustomerTags", new[] { "TagId" });
            DropTable("dbo.UserTags");
            DropTable("dbo.CustomerTags");
        }
    }
}
