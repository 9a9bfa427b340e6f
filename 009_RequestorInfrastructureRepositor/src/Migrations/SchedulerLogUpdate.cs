/*
 * Changes SchedulerLogs so its key is SchedulerLogType and its period is held as whole seconds
 * instead of a time value. Up adds PeriodInSeconds, fills it from Period, then drops Period. Down
 * rebuilds the old columns and key, but does not carry any values back.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Enumerations;
    
    public partial class SchedulerLogUpdate : DbMigration
    {
        public override void Up()
        {
            DropPrimaryKey("dbo.SchedulerLogs");
            AddColumn("dbo.SchedulerLogs", "PeriodInSeconds", c => c.Int());
            AddPrimaryKey("dbo.SchedulerLogs", "SchedulerLogType");
            DropColumn("dbo.SchedulerLogs", "SchedulerLogTypeValue");
            // generate seconds
            Sql(@"UPDATE dbo.SchedulerLogs SET PeriodInSeconds = DATEDIFF(second,0,cast(Period as datetime))");
            // The step above turns each time into seconds since midnight, so 01:30:00 becomes
            // 5400. A stored 23:59:59 (86399) is then read as a full day, 86400.
            Sql(@"UPDATE dbo.SchedulerLogs SET PeriodInSeconds = 86400 WHERE PeriodInSeconds = 86399");
            // These two log types are left without a period. The enum values are inlined as
            // integers.
            Sql($@"UPDATE dbo.SchedulerLogs SET PeriodInSeconds = NULL WHERE SchedulerLogType IN ({(int)Requestor.Domain.Model.Enumerations.SchedulerLogTypeEnum.SlaEscalations}, {(int)Requestor.Domain.Model.Enumerations.SchedulerLogTypeEnum.MakeDeadlineWarningNotifications})");
            // drop old field
            DropColumn("dbo.SchedulerLogs", "Period");
        }
        
        public override void Down()
        {
            // Both restored columns are non-nullable.
            AddColumn("dbo.SchedulerLogs", "Period", c => c.Time(nullable: false, precision: 7));
            AddColumn("dbo.SchedulerLogs", "SchedulerLogTypeValue", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.SchedulerLogs");
            DropColumn("dbo.SchedulerLogs", "PeriodInSeconds");
            AddPrimaryKey("dbo.SchedulerLogs", "SchedulerLogTypeValue");
        }
    }
}
