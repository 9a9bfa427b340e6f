/*
 * Adds indexes on CreatedUtc to dbo.AutomationEventLogs and dbo.EmailRuleLogs in Up, and Down
 * drops them in reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class IndexForDelete : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.AutomationEventLogs", "CreatedUtc");
            CreateIndex("dbo.EmailRuleLogs", "CreatedUtc");
        }
        
        public override void Down()
        {
            DropIndex("dbo.EmailRuleLogs", new[] { "CreatedUtc" });
            DropIndex("dbo.AutomationEventLogs", new[] { "CreatedUtc" });
        }
    }
}
