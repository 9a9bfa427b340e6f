/*
 * Entity Framework migration that removes the Duration column from both dbo.TaskTrackTimeRecords
 * and dbo.TrackTimeRecords; rollback recreates each as a required time column, with the same Id,
 * null Source and resource-backed Target metadata pattern.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class TaskDurationInSeconds2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TaskDurationInSeconds2));

        string IMigrationMetadata.Id
        {
            get { return "201311181620517_TaskDurationInSeconds2"; }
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
            DropColumn("dbo.TaskTrackTimeRecords", "Duration");
            DropColumn("dbo.TrackTimeRecords", "Duration");
        }

        public override void Down()
        {
            // Rollback restores only the column shape, not the durations dropped by Up; precision
            // 7 stores time to 100-nanosecond resolution.
            AddColumn("dbo.TrackTimeRecords", "Duration", c => c.Time(nullable: false, precision: 7));
            AddColumn("dbo.TaskTrackTimeRecords", "Duration", c => c.Time(nullable: false, precision: 7));
        }
    }
}
