namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddTicketInvitationClass : DbMigration
    {
        public override void Up()
        {
            // The explicit name differs from EF's default,
            // so Down drops the index by this name rather than by column.
            CreateIndex("TicketInvitations", "InvitedUserProviderKey", name: "IX_TicketInvitations_InvitedUserProviderKey");
        }
        
        public override void Down()
        {
            DropIndex("TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey");
        }
    }
}
