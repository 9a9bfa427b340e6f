/*
 * Converts automation time conditions from hours to minutes and moves ChangeAssignee targets out
 * of AutomationActions into a new AutomationActionUsers child table. Up copies StringValue and
 * SpecialValue into the child rows before clearing StringValue and dropping SpecialValue. Down
 * restores the column and table layout and converts minutes back to hours.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using Requestor.Domain.Enumerations;
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AutomationsImprovement : DbMigration
    {
        #region Public Methods and Operators

        public override void Up()
        {
            // Now time value is stored in minutes so we want to convert existing values (that are in hours)
            var modifyUpTimeSql = $"UPDATE AutomationConditions SET IntValue = IntValue * 60 WHERE IntValue IS NOT NULL AND AutomationField IN ({(int)AutomationField.SolutionTime}, {(int)AutomationField.Duration}, {(int)AutomationField.Latency}, {(int)AutomationField.Waiting})";
            // Only the four time fields are touched, and NULLs are skipped. For example, a stored
            // 2 (hours) becomes 120 (minutes).
            Sql(modifyUpTimeSql);

            // One automation action can own many user rows. Deleting the action removes them
            // through the cascade.
            CreateTable("dbo.AutomationActionUsers",
                c =>
                    new {
                        Id = c.Int(nullable: false, identity: true),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        UserName = c.String(maxLength: 256),
                        SpecialValue = c.Int(),
                        AutomationActionId = c.Int(nullable: false)
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationActions", t => t.AutomationActionId, cascadeDelete: true)
                .Index(t => t.AutomationActionId);

            // Assignees held in StringValue on ChangeAssignee actions become UserProviderKey rows,
            // and UserName stays NULL here.
            var sqlMigrateUsers = $@"INSERT INTO dbo.AutomationActionUsers (UserProviderKey, AutomationActionId)
                  SELECT StringValue, AutomationActionId
                  FROM dbo.AutomationActions
                  WHERE [Action] = {(int)AutomationAction.ChangeAssignee} AND StringValue IS NOT NULL";
            Sql(sqlMigrateUsers);

            // This is a separate pass, so an action with both StringValue and SpecialValue set
            // gets two rows, one per value. It must run before SpecialValue is dropped below.
            var sqlMigrateSpecial = $@"INSERT INTO dbo.AutomationActionUsers (SpecialValue, AutomationActionId)
                  SELECT SpecialValue, AutomationActionId
                  FROM dbo.AutomationActions
                  WHERE [Action] = {(int)AutomationAction.ChangeAssignee} AND SpecialValue IS NOT NULL";
            Sql(sqlMigrateSpecial);

            // Only StringValue is cleared, because the SpecialValue column is removed entirely in
            // the next step.
            var sqlCleanUpUsers = $@"UPDATE dbo.AutomationActions
                  SET StringValue = NULL
                  WHERE [Action] = {(int)AutomationAction.ChangeAssignee} AND StringValue IS NOT NULL";
            Sql(sqlCleanUpUsers);
            
            DropColumn("dbo.AutomationActions", "SpecialValue");
        }
        
        public override void Down()
        {
            // SpecialValue comes back empty, and the user rows are dropped without being copied
            // back into AutomationActions.
            AddColumn("dbo.AutomationActions", "SpecialValue", c => c.Int());
            DropForeignKey("dbo.AutomationActionUsers", "AutomationActionId", "dbo.AutomationActions");
            DropIndex("dbo.AutomationActionUsers", new[] { "AutomationActionId" });
            DropTable("dbo.AutomationActionUsers");

            // Integer division truncates, so 150 minutes becomes 2 and 30 becomes 0.
            var modifyDownLongerTimeSql = $"UPDATE AutomationConditions SET IntValue = IntValue / 60 WHERE IntValue IS NOT NULL AND AutomationField IN ({(int)AutomationField.SolutionTime}, {(int)AutomationField.Duration}, {(int)AutomationField.Latency}, {(int)AutomationField.Waiting})";
            Sql(modifyDownLongerTimeSql);

            // Raises those zero results to 1, so 30 minutes comes back as 1 hour. A condition that
            // was 0 before Up also ends at 1.
            var modifyDownShortTimeSql = $"UPDATE AutomationConditions SET IntValue = 1 WHERE IntValue = 0 AND AutomationField IN ({(int)AutomationField.SolutionTime}, {(int)AutomationField.Duration}, {(int)AutomationField.Latency}, {(int)AutomationField.Waiting})";
            Sql(modifyDownShortTimeSql);
        }

        #endregion
    }
}
