namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class CalendarHolidays : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CalendarHolidays));
        
        string IMigrationMetadata.Id
        {
            get { return "201911071544173_CalendarHolidays"; }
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
            CreateTable(
                "dbo.CalendarHolidays",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CalendarId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 256),
                        FromDate = c.DateTime(nullable: false),
                        UntilDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Calendars", t => t.CalendarId, cascadeDelete: true)
                .Index(t => t.CalendarId)
                .Index(t => t.FromDate)
                .Index(t => t.UntilDate);
            
            AddColumn("dbo.ChatProfileTexts", "OpeningHoursInfo", c => c.String());
            Sql(@"
                --2018--
                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den obnovy samostatného českého státu', '2018-01-01T00:00:00', '2018-01-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Velikonoce', '2018-03-30T00:00:00', '2018-04-02T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Svátek práce', '2018-05-01T00:00:00', '2018-05-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vítězství', '2018-05-08T00:00:00', '2018-05-08T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den slovanských věrozvěstů Cyrila a Metoděje', '2018-07-05T00:00:00', '2018-07-05T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den upálení mistra Jana Husa', '2018-07-06T00:00:00', '2018-07-06T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den české státnosti', '2018-09-28T00:00:00', '2018-09-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vzniku samostatného československého státu', '2018-10-28T00:00:00', '2018-10-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den boje za svobodu a demokraci', '2018-11-17T00:00:00', '2018-11-17T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Štědrý den', '2018-12-24T00:00:00', '2018-12-24T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'1. svátek vánoční', '2018-12-25T00:00:00', '2018-12-25T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'2. svátek vánoční', '2018-12-26T00:00:00', '2018-12-26T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                --2019--
                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den obnovy samostatného českého státu', '2019-01-01T00:00:00', '2019-01-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Velikonoce', '2019-04-19T00:00:00', '2019-04-22T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Svátek práce', '2019-05-01T00:00:00', '2019-05-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vítězství', '2019-05-08T00:00:00', '2019-05-08T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den slovanských věrozvěstů Cyrila a Metoděje', '2019-07-05T00:00:00', '2019-07-05T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den upálení mistra Jana Husa', '2019-07-06T00:00:00', '2019-07-06T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den české státnosti', '2019-09-28T00:00:00', '2019-09-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vzniku samostatného československého státu', '2019-10-28T00:00:00', '2019-10-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den boje za svobodu a demokraci', '2019-11-17T00:00:00', '2019-11-17T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Štědrý den', '2019-12-24T00:00:00', '2019-12-24T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'1. svátek vánoční', '2019-12-25T00:00:00', '2019-12-25T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'2. svátek vánoční', '2019-12-26T00:00:00', '2019-12-26T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                --2020--
                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den obnovy samostatného českého státu', '2020-01-01T00:00:00', '2020-01-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Velikonoce', '2020-04-10T00:00:00', '2020-04-13T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Svátek práce', '2020-05-01T00:00:00', '2020-05-01T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vítězství', '2020-05-08T00:00:00', '2020-05-08T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den slovanských věrozvěstů Cyrila a Metoděje', '2020-07-05T00:00:00', '2020-07-05T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den upálení mistra Jana Husa', '2020-07-06T00:00:00', '2020-07-06T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den české státnosti', '2020-09-28T00:00:00', '2020-09-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den vzniku samostatného československého státu', '2020-10-28T00:00:00', '2020-10-28T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Den boje za svobodu a demokraci', '2020-11-17T00:00:00', '2020-11-17T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'Štědrý den', '2020-12-24T00:00:00', '2020-12-24T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'1. svátek vánoční', '2020-12-25T00:00:00', '2020-12-25T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;

                INSERT INTO dbo.CalendarHolidays (CalendarId, [Name], FromDate, UntilDate)
                SELECT Id, N'2. svátek vánoční', '2020-12-26T00:00:00', '2020-12-26T00:00:00'
                FROM dbo.Calendars
                WHERE RespectCzechHolidays = 1;
            ");
            DropColumn("dbo.Calendars", "RespectCzechHolidays");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Calendars", "RespectCzechHolidays", c => c.Boolean(nullable: false));
            Sql(@"
                UPDATE
                    Calendars
                SET
                    Calendars.RespectCzechHolidays = 1
                FROM
                    dbo.Calendars AS Calendars
                    INNER JOIN dbo.CalendarHolidays AS CalendarHolidays
                        ON Calendars.Id = CalendarHolidays.CalendarId
                WHERE
                    CalendarHolidays.FromDate = '2019-01-01' AND CalendarHolidays.UntilDate = '2019-01-01'
            ");
            DropForeignKey("dbo.CalendarHolidays", "CalendarId", "dbo.Calendars");
            DropIndex("dbo.CalendarHolidays", new[] { "UntilDate" });
            DropIndex("dbo.CalendarHolidays", new[] { "FromDate" });
            DropIndex("dbo.CalendarHolidays", new[] { "CalendarId" });
            DropColumn("dbo.ChatProfileTexts", "OpeningHoursInfo");
            DropTable("dbo.CalendarHolidays");
        }
    }
}
