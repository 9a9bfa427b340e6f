/*
 * Turns the mailbox history setting from a boolean into an integer, and adds ViaEmail to the draft
 * key so a user may hold one draft per ticket for each ViaEmail value.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceMailboxMessageHistoryOptional : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.ServiceMailboxes", "AddHistory", c => c.Int(nullable: false));
            // Order matters: old true (1) becomes 2 first, then old false (0) becomes 1; swapped,
            // a 0 would become 1 and then 2.
            Sql(string.Format("UPDATE dbo.ServiceMailboxes SET AddHistory = {0} WHERE AddHistory = 1", 2));
            Sql(string.Format("UPDATE dbo.ServiceMailboxes SET AddHistory = {0} WHERE AddHistory = 0", 1));
            // The key is dropped so it can be rebuilt with the new column.
            DropPrimaryKey("dbo.TicketUserMessageDrafts");
            AddColumn("dbo.TicketUserMessageDrafts", "ViaEmail", c => c.Boolean(nullable: false));
            AddPrimaryKey("dbo.TicketUserMessageDrafts", new[] { "UserProviderKey", "TicketId", "ViaEmail" });
        }
        
        public override void Down()
        {
            DropPrimaryKey("dbo.TicketUserMessageDrafts");
            DropColumn("dbo.TicketUserMessageDrafts", "ViaEmail");
            AddPrimaryKey("dbo.TicketUserMessageDrafts", new[] { "UserProviderKey", "TicketId" });
            // Maps 2 back to true and everything else to false, so 1 becomes 0 and 2 becomes 1;
            // setting the zeros first keeps the following step from being overwritten.
            Sql(string.Format("UPDATE dbo.ServiceMailboxes SET AddHistory = 0 WHERE AddHistory <> {0}", 2));
            Sql(string.Format("UPDATE dbo.ServiceMailboxes SET AddHistory = 1 WHERE AddHistory = {0}", 2));
            AlterColumn("dbo.ServiceMailboxes", "AddHistory", c => c.Boolean(nullable: false));
        }
    }
}
