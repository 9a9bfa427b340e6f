/*
 * Adds a default flag to service mailboxes and marks one existing mailbox as default.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceMailboxDefault : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ServiceMailboxes", "IsDefault", c => c.Boolean(nullable: false));
            // Only one row in the whole table is marked, the active mailbox with the lowest
            // EmailAddressFrom; with no active mailbox, nothing is updated.
            Sql("UPDATE dbo.ServiceMailboxes SET IsDefault = 1 WHERE Id = (SELECT TOP 1 Id FROM dbo.ServiceMailboxes WHERE Active = 1 ORDER BY EmailAddressFrom)");
        }
        
        public override void Down()
        {
            DropColumn("dbo.ServiceMailboxes", "IsDefault");
        }
    }
}
