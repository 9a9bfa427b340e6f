namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TrackTimeRecordForStopWatch : DbMigration
    {
        public override void Up()
        {
            // The key and index on ActivityId are removed before that column is made nullable,
            // then rebuilt on it. The rebuilt key no longer cascades deletes.
            DropForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities");
            DropIndex("dbo.TrackTimeRecords", new[] { "ActivityId" });
            AddColumn("dbo.TrackTimeRecords", "Draft", c => c.Boolean(nullable: false));
            AlterColumn("dbo.TrackTimeRecords", "ActivityId", c => c.Int());
            AlterColumn("dbo.TrackTimeRecords", "DateOfImplementationUtc", c => c.DateTime());
            CreateIndex("dbo.TrackTimeRecords", "ActivityId");
            AddForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities");
            DropIndex("dbo.TrackTimeRecords", new[] { "ActivityId" });
            // Making these columns non-nullable again fails if any row holds null in them. The
            // restored key cascades deletes from Activities again.
            AlterColumn("dbo.TrackTimeRecords", "DateOfImplementationUtc", c => c.DateTime(nullable: false));
            AlterColumn("dbo.TrackTimeRecords", "ActivityId", c => c.Int(nullable: false));
            DropColumn("dbo.TrackTimeRecords", "Draft");
            CreateIndex("dbo.TrackTimeRecords", "ActivityId");
            AddForeignKey("dbo.TrackTimeRecords", "ActivityId", "dbo.Activities", "Id", cascadeDelete: true);
        }
    }
}
