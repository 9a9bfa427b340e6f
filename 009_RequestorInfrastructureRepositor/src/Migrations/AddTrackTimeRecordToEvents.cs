/*
 * Entity Framework 6 migration that links Events rows to TrackTimeRecords and makes the three
 * user-key columns of TrackTimeRecords nullable. Up first adds the Events columns with their index
 * and foreign key. It then rebuilds the user-key columns by dropping the foreign key and indexes
 * that depend on them, altering the columns, and recreating those objects. Down undoes both parts
 * and restores NOT NULL on the user keys.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class AddTrackTimeRecordToEvents : DbMigration
    {
        public override void Up()
        {
            // All three new Events columns are nullable, so existing rows simply get nulls;
            // TrackTimeRecordId is indexed before its foreign key to TrackTimeRecords.Id is added.
            AddColumn("dbo.Events", "TrackTimeRecordId", c => c.Int());
            AddColumn("dbo.Events", "TrackTimeRecordDescription", c => c.String(maxLength: 256));
            AddColumn("dbo.Events", "TrackTimeRecordDateCreatedUtc", c => c.DateTime());
            CreateIndex("dbo.Events", "TrackTimeRecordId");
            AddForeignKey("dbo.Events", "TrackTimeRecordId", "dbo.TrackTimeRecords", "Id");
            // SQL Server will not alter a column while an index or foreign key depends on it, so
            // this constraint and all three indexes are dropped before the AlterColumn calls and
            // rebuilt after them.
            DropForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.TrackTimeRecords", new[] { "CreatedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "AssignedToUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "ApprovedChangedByUserProviderKey" });
            // Leaving out nullable makes each column nullable while keeping the 184-character
            // non-Unicode type.
            AlterColumn("dbo.TrackTimeRecords", "CreatedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.TrackTimeRecords", "AssignedToUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            CreateIndex("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey");
            AddForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.Events", "TrackTimeRecordId", "dbo.TrackTimeRecords");
            DropIndex("dbo.Events", new[] { "TrackTimeRecordId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "ApprovedChangedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "AssignedToUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "CreatedByUserProviderKey" });
            // Restoring NOT NULL succeeds only if no row holds a null in that column, which Up
            // allowed.
            AlterColumn("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TrackTimeRecords", "AssignedToUserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TrackTimeRecords", "CreatedByUserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            // These columns can be dropped only because their foreign key and index were removed
            // above.
            DropColumn("dbo.Events", "TrackTimeRecordDateCreatedUtc");
            DropColumn("dbo.Events", "TrackTimeRecordDescription");
            DropColumn("dbo.Events", "TrackTimeRecordId");
            CreateIndex("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
            // No cascade delete here either, matching the constraint Up replaced.
            AddForeignKey("dbo.TrackTimeRecords", "ApprovedChangedByUserProviderKey", "dbo.AspNetUsers", "Id");
        }
    }
}
