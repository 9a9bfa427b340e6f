/*
 * Up adds a nullable, unbounded string column DeliveredEmailReplyTo to TicketMessages, and Down
 * drops it; no data is moved.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketUserMessageReplyTo : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TicketMessages", "DeliveredEmailReplyTo", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TicketMessages", "DeliveredEmailReplyTo");
        }
    }
}
