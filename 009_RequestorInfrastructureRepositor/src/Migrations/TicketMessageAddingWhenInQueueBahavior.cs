/*
 * Adds a required integer behaviour setting to every service, removed again by Down.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TicketMessageAddingWhenInQueueBahavior : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services", "TicketMessageAddingWhenInQueueBahavior", c => c.Int(nullable: false, defaultValue: 1));

            // Sets the value to 1 on every existing row, matching the column default.
            Sql("UPDATE dbo.Services SET TicketMessageAddingWhenInQueueBahavior = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "TicketMessageAddingWhenInQueueBahavior");
        }
    }
}
