/*
 * Creates dbo.TaskTrackTimeRecords, a table of time entries that are each tied to a row in
 * dbo.Tasks, and adds free-text name columns to dbo.Tasks and dbo.TrackTimeRecords. Down undoes
 * all of this, removing the index and foreign key before it drops the new table.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Linq;
using System.Resources;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    public sealed class TaskExtensions : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TaskExtensions));
        
        string IMigrationMetadata.Id
        {
            get { return "201310250939106_TaskExtensions"; }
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
            // Id is an identity primary key; the foreign key uses cascadeDelete, so deleting a
            // task also deletes its time records, and TaskId gets its own index.
            CreateTable(
                "dbo.TaskTrackTimeRecords",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TaskId = c.Int(nullable: false),
                        UserName = c.String(),
                        Duration = c.Time(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tasks", t => t.TaskId, cascadeDelete: true)
                .Index(t => t.TaskId);
            
            // These string columns are nullable, so existing rows get NULL rather than an empty
            // value.
            AddColumn("dbo.Tasks", "UserFullName", c => c.String());
            AddColumn("dbo.Tasks", "AssignedToFullName", c => c.String());
            AddColumn("dbo.TrackTimeRecords", "UserFullName", c => c.String());
        }
        
        public override void Down()
        {
            // The index and foreign key are removed first, then the added columns, and the table
            // last.
            DropIndex("dbo.TaskTrackTimeRecords", new[] { "TaskId" });
            DropForeignKey("dbo.TaskTrackTimeRecords", "TaskId", "dbo.Tasks");
            DropColumn("dbo.TrackTimeRecords", "UserFullName");
            DropColumn("dbo.Tasks", "AssignedToFullName");
            DropColumn("dbo.Tasks", "UserFullName");
            DropTable("dbo.TaskTrackTimeRecords");
        }
    }
}
