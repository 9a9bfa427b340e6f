namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class ExtendedCalendar : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(ExtendedCalendar));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201910211224107_ExtendedCalendar"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.CalendarWorkingIntervals",
                c => new
                    {
                        CalendarId = c.Int(nullable: false),
                        DayOfWeek = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        FromHours = c.Byte(nullable: false),
                        FromMinutes = c.Byte(nullable: false),
                        TillHours = c.Byte(nullable: false),
                        TillMinutes = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.CalendarId, t.DayOfWeek, t.Index })
                .ForeignKey("dbo.CalendarWeekDays", t => new { t.CalendarId, t.DayOfWeek }, cascadeDelete: true)
                .Index(t => new { t.CalendarId, t.DayOfWeek });
            Sql(@"
                INSERT INTO dbo.CalendarWorkingIntervals (CalendarId, DayOfWeek, [Index], FromHours, FromMinutes, TillHours, TillMinutes)
                SELECT CalendarId, DayOfWeek, 0, From1Hours, From1Minutes, Till1Hours, Till1Minutes
                FROM dbo.CalendarWeekDays
                WHERE WorkingDay = 1 AND AllDay = 0;

                INSERT INTO dbo.CalendarWorkingIntervals (CalendarId, DayOfWeek, [Index], FromHours, FromMinutes, TillHours, TillMinutes)
                SELECT CalendarId, DayOfWeek, 1, From2Hours, From2Minutes, Till2Hours, Till2Minutes
                FROM dbo.CalendarWeekDays
                WHERE WorkingDay = 1 AND AllDay = 0 AND (From2Hours > 0 OR From2Minutes > 0 OR Till2Hours > 0 OR Till2Minutes > 0);
            ");
            AddColumn("dbo.ChatProfiles", "EnableCalendarInfo", c => c.Boolean(nullable: false));
            AddColumn("dbo.Calendars", "Color", c => c.String(nullable: false, maxLength: 32, defaultValue: "#000000"));
            DropColumn("dbo.ChatProfiles", "ShowType");
            DropColumn("dbo.CalendarWeekDays", "From1Hours");
            DropColumn("dbo.CalendarWeekDays", "From1Minutes");
            DropColumn("dbo.CalendarWeekDays", "Till1Hours");
            DropColumn("dbo.CalendarWeekDays", "Till1Minutes");
            DropColumn("dbo.CalendarWeekDays", "From2Hours");
            DropColumn("dbo.CalendarWeekDays", "From2Minutes");
            DropColumn("dbo.CalendarWeekDays", "Till2Hours");
            DropColumn("dbo.CalendarWeekDays", "Till2Minutes");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CalendarWeekDays", "Till2Minutes", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "Till2Hours", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "From2Minutes", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "From2Hours", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "Till1Minutes", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "Till1Hours", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "From1Minutes", c => c.Byte(nullable: false));
            AddColumn("dbo.CalendarWeekDays", "From1Hours", c => c.Byte(nullable: false));
            Sql(@"
                UPDATE
                    CalendarWeekDays
                SET
                    CalendarWeekDays.From1Hours = CalendarWorkingIntervals.FromHours,
                    CalendarWeekDays.From1Minutes = CalendarWorkingIntervals.FromMinutes,
                    CalendarWeekDays.Till1Hours = CalendarWorkingIntervals.TillHours,
                    CalendarWeekDays.Till1Minutes = CalendarWorkingIntervals.TillMinutes
                FROM
                    dbo.CalendarWeekDays AS CalendarWeekDays
                    INNER JOIN dbo.CalendarWorkingIntervals AS CalendarWorkingIntervals
                        ON CalendarWeekDays.CalendarId = CalendarWorkingIntervals.CalendarId AND CalendarWeekDays.DayOfWeek = CalendarWorkingIntervals.DayOfWeek
                WHERE
                    CalendarWorkingIntervals.[Index] = 0;

                UPDATE
                    CalendarWeekDays
                SET
                    CalendarWeekDays.From2Hours = CalendarWorkingIntervals.FromHours,
                    CalendarWeekDays.From2Minutes = CalendarWorkingIntervals.FromMinutes,
                    CalendarWeekDays.Till2Hours = CalendarWorkingIntervals.TillHours,
                    CalendarWeekDays.Till2Minutes = CalendarWorkingIntervals.TillMinutes
                FROM
                    dbo.CalendarWeekDays AS CalendarWeekDays
                    INNER JOIN dbo.CalendarWorkingIntervals AS CalendarWorkingIntervals
                        ON CalendarWeekDays.CalendarId = CalendarWorkingIntervals.CalendarId AND CalendarWeekDays.DayOfWeek = CalendarWorkingIntervals.DayOfWeek
                WHERE
                    CalendarWorkingIntervals.[Index] = 1;
            ");
            AddColumn("dbo.ChatProfiles", "ShowType", c => c.Int(nullable: false));
            DropForeignKey("dbo.CalendarWorkingIntervals", new[] { "CalendarId", "DayOfWeek" }, "dbo.CalendarWeekDays");
            DropIndex("dbo.CalendarWorkingIntervals", new[] { "CalendarId", "DayOfWeek" });
            DropColumn("dbo.Calendars", "Color");
            DropColumn("dbo.ChatProfiles", "EnableCalendarInfo");
            DropTable("dbo.CalendarWorkingIntervals");
        }
    }
}
