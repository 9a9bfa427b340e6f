/*
 * Turns the user-key columns of dbo.TrackTimeRecords into foreign keys to dbo.AspNetUsers:
 * dangling keys are cleared, indexes rebuilt, constraints added; Down removes the constraints and
 * rebuilds the indexes.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TrackTimeRecordUsersRelations : DbMigration
    {
        public override void Up()
        {
            // Clearing keys with no matching user must run before AddForeignKey, which would
            // otherwise fail on the existing rows; those time records lose their creator or
            // assignee reference.
            Sql("UPDATE dbo.TrackTimeRecords SET CreatedByUserProviderKey = NULL WHERE CreatedByUserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");
            Sql("UPDATE dbo.TrackTimeRecords SET AssignedToUserProviderKey = NULL WHERE AssignedToUserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers)");
            // Both indexes are dropped and recreated on the same columns before the constraints
            // are added.
            DropIndex("dbo.TrackTimeRecords", new[] { "CreatedByUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "AssignedToUserProviderKey" });
            CreateIndex("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            AddForeignKey("dbo.TrackTimeRecords", "AssignedToUserProviderKey", "dbo.AspNetUsers", "Id");
            AddForeignKey("dbo.TrackTimeRecords", "CreatedByUserProviderKey", "dbo.AspNetUsers", "Id");
        }
        
        public override void Down()
        {
            // Constraints are dropped before their indexes; the cleared keys are not restored.
            DropForeignKey("dbo.TrackTimeRecords", "CreatedByUserProviderKey", "dbo.AspNetUsers");
            DropForeignKey("dbo.TrackTimeRecords", "AssignedToUserProviderKey", "dbo.AspNetUsers");
            DropIndex("dbo.TrackTimeRecords", new[] { "AssignedToUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "CreatedByUserProviderKey" });
            CreateIndex("dbo.TrackTimeRecords", "AssignedToUserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "CreatedByUserProviderKey");
        }
    }
}
