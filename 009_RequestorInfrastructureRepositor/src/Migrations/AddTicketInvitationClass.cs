namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddTicketInvitationClass : DbMigration
    {
        public override void Up()
        {
            // The explicit name matches EF's default, IX_TicketInvitations_InvitedUserProviderKey,
            // which Down relies on to locate the index by column.
            CreateIndex("TicketInvitations", "InvitedUserProviderKey", name: "IX_TicketInvitations_InvitedUserProviderKey");
        }
        
        public override void Down()
        {
            DropIndex("TicketInvitations", new[] { "InvitedUserProviderKey" });
        }
    }
}
