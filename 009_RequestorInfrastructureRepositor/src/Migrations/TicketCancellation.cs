/*
 * Adds two non-nullable cancellation flags to dbo.Services, one for incidents and one for service
 * requests. Down drops them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TicketCancellation : DbMigration
    {
        public override void Up()
        {
            // No defaultValue is passed, unlike the flag added in
            // ServiceMailbox_ShieldTheRequestor.
            AddColumn("dbo.Services", "IncidentEnableCancellation", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "ServiceRequestEnableCancellation", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Services", "ServiceRequestEnableCancellation");
            DropColumn("dbo.Services", "IncidentEnableCancellation");
        }
    }
}
