namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class CalendarScheduler : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CalendarScheduler));
        
        string IMigrationMetadata.Id
        {
            get { return "201503101026430_CalendarScheduler"; }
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
                "dbo.CalendarSchedulerEvents",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Subject = c.String(),
                        Description = c.String(),
                        Start = c.String(),
                        End = c.String(),
                        StartDateTime = c.DateTime(nullable: false),
                        EndDateTime = c.DateTime(nullable: false),
                        CreatedDateTime = c.DateTime(nullable: false),
                        Confirmed = c.Boolean(nullable: false),
                        CalendarSchedulerId = c.Int(nullable: false),
                        OwnerUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalendarSchedulers", t => t.CalendarSchedulerId, cascadeDelete: true)
                .Index(t => t.CalendarSchedulerId);
            
            CreateTable(
                "dbo.CalendarSchedulers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.UserUnavailabilityTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Code = c.String(nullable: false),
                        Color = c.String(nullable: false),
                        BackgroundColor = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.UserActivityLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserName = c.String(nullable: false),
                        Action = c.String(nullable: false),
                        Date = c.DateTime(nullable: false),
                        Remarks = c.String(),
                        UserRequestId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        Area = c.String(),
                        Controller = c.String(),
                        Page = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.CalendarSchedulerEventUnavaibles",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        StartDateTime = c.String(),
                        EndDateTime = c.String(),
                        UserUnavailabilityTypeId = c.Int(),
                        Remarks = c.String(),
                        OwnerUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalendarSchedulerEvents", t => t.Id)
                .ForeignKey("dbo.UserUnavailabilityTypes", t => t.UserUnavailabilityTypeId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.UserUnavailabilityTypeId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CalendarSchedulerEventUnavaibles", "UserUnavailabilityTypeId", "dbo.UserUnavailabilityTypes");
            DropForeignKey("dbo.CalendarSchedulerEventUnavaibles", "Id", "dbo.CalendarSchedulerEvents");
            DropForeignKey("dbo.CalendarSchedulerEvents", "CalendarSchedulerId", "dbo.CalendarSchedulers");
            DropIndex("dbo.CalendarSchedulerEventUnavaibles", new[] { "UserUnavailabilityTypeId" });
            DropIndex("dbo.CalendarSchedulerEventUnavaibles", new[] { "Id" });
            DropIndex("dbo.CalendarSchedulerEvents", new[] { "CalendarSchedulerId" });
            DropTable("dbo.CalendarSchedulerEventUnavaibles");
            DropTable("dbo.UserActivityLogs");
            DropTable("dbo.UserUnavailabilityTypes");
            DropTable("dbo.CalendarSchedulers");
            DropTable("dbo.CalendarSchedulerEvents");
        }
    }
}
