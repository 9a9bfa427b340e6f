/*
 * Adds a non-null RespectCzechHolidays flag to calendars with a default of true, and Down drops
 * it.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CalendarRespectCzechHolidays : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Calendars", "RespectCzechHolidays", c => c.Boolean(nullable: false, defaultValue: true));
            // Explicitly writes 1 to every existing row, in addition to the column default.
            Sql("UPDATE dbo.Calendars SET RespectCzechHolidays = 1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Calendars", "RespectCzechHolidays");
        }
    }
}
