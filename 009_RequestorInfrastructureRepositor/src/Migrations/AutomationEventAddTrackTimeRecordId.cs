/*
 * Adds an optional link from AutomationEventLogs to TrackTimeRecords as a nullable int column with
 * an index and a foreign key to TrackTimeRecords.Id.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AutomationEventAddTrackTimeRecordId : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AutomationEventLogs", "TrackTimeRecordId", c => c.Int());
            CreateIndex("dbo.AutomationEventLogs", "TrackTimeRecordId");
            AddForeignKey("dbo.AutomationEventLogs", "TrackTimeRecordId", "dbo.TrackTimeRecords", "Id");
        }
        
        public override void Down()
        {
            // Down removes them in reverse order, because the constraint and index must go before
            // the column can be dropped.
            DropForeignKey("dbo.AutomationEventLogs", "TrackTimeRecordId", "dbo.TrackTimeRecords");
            DropIndex("dbo.AutomationEventLogs", new[] { "TrackTimeRecordId" });
            DropColumn("dbo.AutomationEventLogs", "TrackTimeRecordId");
        }
    }
}
