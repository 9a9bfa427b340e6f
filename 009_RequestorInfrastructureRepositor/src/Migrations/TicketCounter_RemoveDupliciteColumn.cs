/*
 * Moves the primary key of dbo.TicketCounters from TicketTypeValue to TicketType and removes
 * TicketTypeValue. Down restores that column and key.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TicketCounter_RemoveDupliciteColumn : DbMigration
    {
        public override void Up()
        {
            // The old key is dropped first, because TicketTypeValue cannot be removed while it is
            // part of the key.
            DropPrimaryKey("dbo.TicketCounters");
            AddPrimaryKey("dbo.TicketCounters", "TicketType");
            DropColumn("dbo.TicketCounters", "TicketTypeValue");
        }
        
        public override void Down()
        {
            // The re-added column is not nullable, and nothing here copies TicketType into it
            // before it becomes the key.
            AddColumn("dbo.TicketCounters", "TicketTypeValue", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.TicketCounters");
            AddPrimaryKey("dbo.TicketCounters", "TicketTypeValue");
        }
    }
}
