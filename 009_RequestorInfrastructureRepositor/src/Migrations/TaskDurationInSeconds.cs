/*
 * Adds a required DurationInSeconds long column to dbo.TaskTrackTimeRecords and
 * dbo.TrackTimeRecords, then fills it from each row's existing Duration value through raw SQL;
 * Down drops both columns and leaves Duration untouched.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class TaskDurationInSeconds : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TaskDurationInSeconds));
        
        string IMigrationMetadata.Id
        {
            get { return "201311181459314_TaskDurationInSeconds"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // The columns must exist before the UPDATE statements below, which select rows by
            // their initial value of 0.
            AddColumn("dbo.TaskTrackTimeRecords", "DurationInSeconds", c => c.Long(nullable: false));
            AddColumn("dbo.TrackTimeRecords", "DurationInSeconds", c => c.Long(nullable: false));
            // Runs after the AddColumn calls, where existing rows received 0. Hours,
            // minutes and seconds are counted, so 01:30:45 becomes 5445. Rows already nonzero are left alone.
            Sql(@"UPDATE dbo.TaskTrackTimeRecords SET [DurationInSeconds] = (datepart(HOUR,Duration) * 3600 + datepart(MINUTE,Duration) * 60 + datepart(SECOND,Duration)) WHERE DurationInSeconds = 0");
            // The same conversion is applied to the second table; datepart drops fractional
            // seconds, so a Duration of 00:00:05.9 yields 5.
            Sql(@"UPDATE dbo.TrackTimeRecords SET [DurationInSeconds] = (datepart(HOUR,Duration) * 3600 + datepart(MINUTE,Duration) * 60 + datepart(SECOND,Duration)) WHERE DurationInSeconds = 0");
        }
        
        public override void Down()
        {
            // Rollback loses only the derived seconds; Duration still holds the source values, so
            // running Up again recomputes them.
            DropColumn("dbo.TrackTimeRecords", "DurationInSeconds");
            DropColumn("dbo.TaskTrackTimeRecords", "DurationInSeconds");
        }
    }
}
