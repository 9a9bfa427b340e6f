/*
 * Creates a table of extra email addresses for service mailboxes and drops it again in Down.
 */
using System;
using System.Data.Entity.Migrations;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public partial class ServiceMailboxEmailAliases : DbMigration
    {
        public override void Up()
        {
            // Because the key spans both columns, one address may appear once for each mailbox but
            // never twice for the same mailbox. The cascade delete removes a mailbox's aliases
            // when that mailbox is deleted.
            CreateTable(
                "dbo.ServiceMailboxEmailAlias",
                c => new
                    {
                        EmailAddress = c.String(nullable: false, maxLength: 256),
                        ServiceMailboxId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.EmailAddress, t.ServiceMailboxId })
                .ForeignKey("dbo.ServiceMailboxes", t => t.ServiceMailboxId, cascadeDelete: true)
                .Index(t => t.ServiceMailboxId);
        }
        
        /// <summary>
        /// The foreign key is dropped before its index and the table.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.ServiceMailboxEmailAlias", "ServiceMailboxId", "dbo.ServiceMailboxes");
            DropIndex("dbo.ServiceMailboxEmailAlias", new[] { "ServiceMailboxId" });
            DropTable("dbo.ServiceMailboxEmailAlias");
        }
    }
}
