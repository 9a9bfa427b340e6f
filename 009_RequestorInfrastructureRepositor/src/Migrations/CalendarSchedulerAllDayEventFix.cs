/*
 * Moves all-day calendar events whose UTC start is not at midnight forward to the next midnight,
 * for both start and end, while Down changes nothing.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CalendarSchedulerAllDayEventFix : DbMigration
    {
        public override void Up()
        {
            // DATEDIFF(dd, 0, …) counts whole days and drops the time, so 22:00 on one day becomes
            // 00:00 the next day.
            Sql(@"UPDATE [CalendarSchedulerEvents] 
                SET [DateFromUTC] = DATEDIFF(dd, 0, dateadd(day,1,[DateFromUTC])),
                    [DateToUTC] = DATEDIFF(dd, 0, dateadd(day,1,[DateToUTC]))
                WHERE [AllDay] = 1 AND DATEPART(HOUR, [DateFromUTC]) != 0");
        }
        
        public override void Down()
        {
        }
    }
}
