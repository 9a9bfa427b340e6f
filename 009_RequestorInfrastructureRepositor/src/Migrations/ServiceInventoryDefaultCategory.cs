/*
 * Gives dbo.Services four nullable integer columns, one each for incidents, service requests,
 * problems and changes, and in the same upgrade sets the summary state of tickets in two specific
 * states.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ServiceInventoryDefaultCategory : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "InventoryDefaultCategoryIdForIncidents", c => c.Int());
            AddColumn("dbo.Services", "InventoryDefaultCategoryIdForServiceRequests", c => c.Int());
            AddColumn("dbo.Services", "InventoryDefaultCategoryIdForProblems", c => c.Int());
            AddColumn("dbo.Services", "InventoryDefaultCategoryIdForChanges", c => c.Int());
            // Down does not undo this update, so the earlier summary states of those tickets are
            // not restored after a downgrade.
            Sql("UPDATE [Tickets] SET [TicketSummaryState] = 2 WHERE TicketState IN (202, 302)");
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up adds them.
            DropColumn("dbo.Services", "InventoryDefaultCategoryIdForChanges");
            DropColumn("dbo.Services", "InventoryDefaultCategoryIdForProblems");
            DropColumn("dbo.Services", "InventoryDefaultCategoryIdForServiceRequests");
            DropColumn("dbo.Services", "InventoryDefaultCategoryIdForIncidents");
        }
    }
}
