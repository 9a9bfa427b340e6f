/*
 * Adds a non-nullable boolean PrepareReplyAllRecipients column to dbo.ServiceMailboxes that
 * defaults to true; Down drops it again.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceMailboxPrepareReplyAllRecipients : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ServiceMailboxes", "PrepareReplyAllRecipients", c => c.Boolean(nullable: false, defaultValue: true));
            // Sets every existing mailbox row to true explicitly, apart from the column default.
            Sql("UPDATE dbo.ServiceMailboxes SET PrepareReplyAllRecipients = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.ServiceMailboxes", "PrepareReplyAllRecipients");
        }
    }
}
