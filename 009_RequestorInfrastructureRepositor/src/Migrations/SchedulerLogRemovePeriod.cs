/*
 * Drops the PeriodInSeconds column from SchedulerLogs. Down adds it back as a non-nullable int,
 * but the values it held before are lost.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class SchedulerLogRemovePeriod : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.SchedulerLogs", "PeriodInSeconds");
        }
        
        public override void Down()
        {
            AddColumn("dbo.SchedulerLogs", "PeriodInSeconds", c => c.Int(nullable: false));
        }
    }
}
