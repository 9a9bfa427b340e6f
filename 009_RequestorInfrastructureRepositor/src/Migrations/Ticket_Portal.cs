/*
 * Links each ticket optionally to a portal item and a portal group through two nullable integer
 * columns. Each column is indexed and constrained by a foreign key.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Ticket_Portal : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Tickets", "PortalItemId", c => c.Int());
            AddColumn("dbo.Tickets", "PortalGroupId", c => c.Int());
            CreateIndex("dbo.Tickets", "PortalItemId");
            CreateIndex("dbo.Tickets", "PortalGroupId");
            // Both columns are nullable, so existing tickets stay valid without any portal link.
            AddForeignKey("dbo.Tickets", "PortalGroupId", "dbo.PortalGroups", "Id");
            AddForeignKey("dbo.Tickets", "PortalItemId", "dbo.PortalItems", "Id");
        }
        
        public override void Down()
        {
            // Down drops the keys, then the indexes, then the columns, because a column still used
            // by a constraint or index cannot be dropped.
            DropForeignKey("dbo.Tickets", "PortalItemId", "dbo.PortalItems");
            DropForeignKey("dbo.Tickets", "PortalGroupId", "dbo.PortalGroups");
            DropIndex("dbo.Tickets", new[] { "PortalGroupId" });
            DropIndex("dbo.Tickets", new[] { "PortalItemId" });
            DropColumn("dbo.Tickets", "PortalGroupId");
            DropColumn("dbo.Tickets", "PortalItemId");
        }
    }
}
