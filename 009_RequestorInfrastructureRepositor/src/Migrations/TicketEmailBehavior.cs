/*
 * Adds a required EmailBehavior flag to tickets and turns it on only for existing tickets whose
 * source is email; Down drops the column.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TicketEmailBehavior : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "EmailBehavior", c => c.Boolean(nullable: false));
            // The email source is inlined as its integer value. Other tickets are not touched by
            // this update.
            Sql($"UPDATE dbo.Tickets SET EmailBehavior = 1 WHERE TicketSource = {(int)Requestor.Domain.Model.Enumerations.TicketSourceEnum.Email}");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Tickets", "EmailBehavior");
        }
    }
}
