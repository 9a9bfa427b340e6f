/*
 * Adds columns to TicketMessages that record a received email's unique id and its From, To, Cc and
 * Bcc addresses, and indexes the unique id. Down drops the index before the columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketUserMessageReceivedEmailDetails : DbMigration
    {
        public override void Up()
        {
            // The 256-character limit keeps this column indexable for the CreateIndex below; the
            // address columns are left unbounded.
            AddColumn("dbo.TicketMessages", "DeliveredEmailUniqueId", c => c.String(maxLength: 256));
            AddColumn("dbo.TicketMessages", "DeliveredEmailFrom", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailTo", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailCC", c => c.String());
            AddColumn("dbo.TicketMessages", "DeliveredEmailBcc", c => c.String());
            CreateIndex("dbo.TicketMessages", "DeliveredEmailUniqueId");
        }
        
        public override void Down()
        {
            // The index is dropped first because the database will not drop a column that an index
            // still uses.
            DropIndex("dbo.TicketMessages", new[] { "DeliveredEmailUniqueId" });
            DropColumn("dbo.TicketMessages", "DeliveredEmailBcc");
            DropColumn("dbo.TicketMessages", "DeliveredEmailCC");
            DropColumn("dbo.TicketMessages", "DeliveredEmailTo");
            DropColumn("dbo.TicketMessages", "DeliveredEmailFrom");
            DropColumn("dbo.TicketMessages", "DeliveredEmailUniqueId");
        }
    }
}
