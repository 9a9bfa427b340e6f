/*
 * Adds single-column indexes on State and LastSentUtc of dbo.WebHookQueueItems and removes them in
 * reverse order on Down.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class WebHookQueueItemIndexes : DbMigration
    {
        public override void Up()
        {
            // Each call creates a separate non-unique index on one column.
            CreateIndex("dbo.WebHookQueueItems", "State");
            CreateIndex("dbo.WebHookQueueItems", "LastSentUtc");
        }
        
        public override void Down()
        {
            DropIndex("dbo.WebHookQueueItems", new[] { "LastSentUtc" });
            DropIndex("dbo.WebHookQueueItems", new[] { "State" });
        }
    }
}
