/*
 * Adds optional FromUtc and UntilUtc date-time columns to TrackTimeRecords; Down drops them in
 * reverse order.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TrackTimeRecordFromUntil : DbMigration
    {
        public override void Up()
        {
            // Both columns are nullable, so rows that already exist get null in each.
            AddColumn("dbo.TrackTimeRecords", "FromUtc", c => c.DateTime());
            AddColumn("dbo.TrackTimeRecords", "UntilUtc", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TrackTimeRecords", "UntilUtc");
            DropColumn("dbo.TrackTimeRecords", "FromUtc");
        }
    }
}
