/*
 * Rebuilds the TicketInvitations index on InvitedUserProviderKey and TicketId as non-unique, so
 * one user may hold several invitations for the same ticket.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Fix_IX_TicketInvitations : DbMigration
    {
        public override void Up()
        {
            // Dropping first lets the same index name be reused.
            DropIndex("dbo.TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            CreateIndex("dbo.TicketInvitations", new[] { "InvitedUserProviderKey", "TicketId" }, unique: false, name: "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
        }
        
        public override void Down()
        {
        }
    }
}
