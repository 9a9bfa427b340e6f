/*
 * Swaps TicketTypeValue for TicketType in the ServiceOperators primary key and removes the old
 * column, and Down restores it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TicketTypeValueRemove1 : DbMigration
    {
        public override void Up()
        {
            // The key must stop using TicketTypeValue before DropColumn can remove it.
            DropPrimaryKey("dbo.ServiceOperators");
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketType", "SupportLine" });
            DropColumn("dbo.ServiceOperators", "TicketTypeValue");
        }
        
        public override void Down()
        {
            // The column comes back first because the restored key needs it.
            AddColumn("dbo.ServiceOperators", "TicketTypeValue", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.ServiceOperators");
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketTypeValue", "SupportLine" });
        }
    }
}
