/*
 * Creates two join tables that link dbo.Services to mailboxes and to mailbox email aliases, and
 * adds an integer column to dbo.Services that is set to 1 on every existing row. Down removes the
 * foreign keys, then the indexes, then the column and both tables.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceEmailFromAddressRestriction : DbMigration
    {
        public override void Up()
        {
            // The composite key lets each mailbox–service pair appear only once. Deleting a
            // mailbox cascades to its rows here, but the Service key has no cascade, so a linked
            // service can't be deleted until its rows here are removed.
            CreateTable(
                "dbo.ServiceMailboxServices",
                c => new
                    {
                        ServiceMailbox_Id = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ServiceMailbox_Id, t.Service_Id })
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailbox_Id, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id)
                .Index(t => t.ServiceMailbox_Id)
                .Index(t => t.Service_Id);
            
            AddColumn("dbo.Services", "ServiceEmailFromAddressRestriction", c => c.Int(nullable: false));
            // This must run after AddColumn, because the column has to exist before the UPDATE can
            // set it.
            Sql("UPDATE dbo.Services SET ServiceEmailFromAddressRestriction = 1");
            
            // An alias is referenced by two columns, its address (up to 256 characters) and its
            // mailbox id. The foreign key and index span both, and the primary key adds Service_Id
            // as a third part.
            CreateTable(
                "dbo.ServiceMailboxEmailAliasServices",
                c => new
                    {
                        ServiceMailboxEmailAlias_EmailAddress = c.String(nullable: false, maxLength: 256),
                        ServiceMailboxEmailAlias_ServiceMailboxId = c.Int(nullable: false),
                        Service_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ServiceMailboxEmailAlias_EmailAddress, t.ServiceMailboxEmailAlias_ServiceMailboxId, t.Service_Id })
                .ForeignKey("dbo.ServiceMailboxEmailAlias", t => new { t.ServiceMailboxEmailAlias_EmailAddress, t.ServiceMailboxEmailAlias_ServiceMailboxId }, cascadeDelete: true)
                .ForeignKey("dbo.Services", t => t.Service_Id)
                .Index(t => new { t.ServiceMailboxEmailAlias_EmailAddress, t.ServiceMailboxEmailAlias_ServiceMailboxId })
                .Index(t => t.Service_Id);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ServiceMailboxServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.ServiceMailboxServices", "ServiceMailbox_Id", "dbo.ServiceMailboxes");
            DropForeignKey("dbo.ServiceMailboxEmailAliasServices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.ServiceMailboxEmailAliasServices", new[] { "ServiceMailboxEmailAlias_EmailAddress", "ServiceMailboxEmailAlias_ServiceMailboxId" }, "dbo.ServiceMailboxEmailAlias");
            DropIndex("dbo.ServiceMailboxServices", new[] { "Service_Id" });
            DropIndex("dbo.ServiceMailboxServices", new[] { "ServiceMailbox_Id" });
            DropIndex("dbo.ServiceMailboxEmailAliasServices", new[] { "Service_Id" });
            DropIndex("dbo.ServiceMailboxEmailAliasServices", new[] { "ServiceMailboxEmailAlias_EmailAddress", "ServiceMailboxEmailAlias_ServiceMailboxId" });
            // Dropping the column discards each service's setting, and running Up again sets every
            // row back to 1.
            DropColumn("dbo.Services", "ServiceEmailFromAddressRestriction");
            DropTable("dbo.ServiceMailboxServices");
            DropTable("dbo.ServiceMailboxEmailAliasServices");
        }
    }
}
