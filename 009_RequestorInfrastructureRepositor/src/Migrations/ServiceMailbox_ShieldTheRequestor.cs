/*
 * Adds the ShieldTheRequestor flag to dbo.ServiceMailboxes on upgrade and drops it on downgrade.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceMailbox_ShieldTheRequestor : DbMigration
    {
        public override void Up()
        {
            // The true default fills existing mailbox rows, so each one starts with the flag set.
            AddColumn("dbo.ServiceMailboxes", "ShieldTheRequestor", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ServiceMailboxes", "ShieldTheRequestor");
        }
    }
}
