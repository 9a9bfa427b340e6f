namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class NewSLA : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(NewSLA));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201501091250031_NewSLA"; }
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
            SlaUpdate1_Up();
            SlaUpdate2_Up();
            SlaUpdate3_Up();
            ServiceReactivateAndSkipAcceptedState_Up();
            SlaUpdate4_Up();
            SlaUpdate5_Up();
            SlaUpdate6_Up();
            EF612_Up();
            SlaOldDrop_Up();
        }
        
        public override void Down()
        {
            SlaOldDrop_Down();
            EF612_Down();
            SlaUpdate6_Down();
            SlaUpdate5_Down();
            SlaUpdate4_Down();
            ServiceReactivateAndSkipAcceptedState_Down();
            SlaUpdate3_Down();
            SlaUpdate2_Down();
            SlaUpdate1_Down();
        }
        
        private void SlaUpdate1_Up()
        {
            RenameTable("dbo.SlaResolutions", "SlaResolutionOLDs");
            RenameTable("dbo.Slas", "SlaOLDs");
            AddColumn("dbo.Calendars", "TimeZoneValue", c => c.String(nullable: true, maxLength: 256));
            DropColumn("dbo.SlaOLDs", "TimeZoneValue");
            Sql("UPDATE dbo.Calendars SET TimeZoneValue = 'Central Europe Standard Time'");
            AlterColumn("dbo.Calendars", "TimeZoneValue", c => c.String(nullable: false));
        }
        
        private void SlaUpdate1_Down()
        {
            AddColumn("dbo.SlaOLDs", "TimeZoneValue", c => c.String(nullable: true, maxLength: 256));
            DropColumn("dbo.Calendars", "TimeZoneValue");
            RenameTable("dbo.SlaOLDs", "Slas");
            RenameTable("dbo.SlaResolutionOLDs", "SlaResolutions");
        }
        
        private void SlaUpdate2_Up()
        {
            CreateTable(
                "dbo.SlaGoalConditions",
                c => new
                    {
                        SlaId = c.Int(nullable: false),
                        SlaGoalIndex = c.Int(nullable: false),
                        IsAND = c.Boolean(nullable: false),
                        Index = c.Int(nullable: false),
                        ConditionField = c.Int(nullable: false),
                        ConditionOperator = c.Int(nullable: false),
                        IntValue = c.Int(),
                        StringValue = c.String(),
                        DateTimeValue = c.DateTime(),
                        TimeSpanValue = c.Int(),
                    })
                .PrimaryKey(t => new { t.SlaId, t.SlaGoalIndex, t.IsAND, t.Index })
                .ForeignKey("dbo.SlaGoals", t => new { t.SlaId, t.SlaGoalIndex }, cascadeDelete: true)
                .Index(t => new { t.SlaId, t.SlaGoalIndex });
            
            CreateTable(
                "dbo.SlaGoals",
                c => new
                    {
                        SlaId = c.Int(nullable: false),
                        Index = c.Int(nullable: false),
                        CalendarId = c.Int(nullable: false),
                        TimeOutInSeconds = c.Long(),
                        AllRemainingIssues = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.SlaId, t.Index })
                .ForeignKey("dbo.Calendars", t => t.CalendarId, cascadeDelete: true)
                .ForeignKey("dbo.Slas", t => t.SlaId, cascadeDelete: true)
                .Index(t => t.SlaId)
                .Index(t => t.CalendarId);
            
            CreateTable(
                "dbo.Slas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        Disabled = c.Boolean(nullable: false),
                        SlaType = c.Int(nullable: false),
                        SlaManager = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Migrate existing SLA data
            Sql(@"
                  IF ((SELECT COUNT(*) FROM [dbo].[SlaOLDs]) > 0)
                  BEGIN
                        DECLARE @i int
                        SET @i = 1

                        DECLARE @ii int
                        SET @ii = 1

                        WHILE (@i <= (SELECT COUNT(*) FROM [dbo].[SlaOLDs]))
                        BEGIN

	                        DECLARE @slaIdOld int
	                        SET @slaIdOld = (SELECT [Id] FROM (SELECT ROW_NUMBER() OVER (ORDER BY Id ASC) AS RowNum, [Id] FROM [dbo].[SlaOLDs]) AS MainTable WHERE RowNum = @i)

	                        INSERT [dbo].[Slas] ([Name], [Description], [Disabled], [SlaType], [SlaManager]) 
	                        SELECT [Name], [Description], [Disabled], 2, [OperatorSlaManager] FROM [dbo].[SlaOLDs]
	                        WHERE Id = @slaIdOld

	                        DECLARE @slaId int
	                        SET @slaId = SCOPE_IDENTITY()

	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 0, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 2 AND PriorityValue = 1

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 0 UNION ALL
	                        SELECT SlaId, [Index], 1, 1, 4, 1, 1 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 0

	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 1, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 2 AND PriorityValue = 2

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 1 UNION ALL
	                        SELECT SlaId, [Index], 1, 1, 4, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 1

	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 2, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 2 AND PriorityValue = 3

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 2 UNION ALL
	                        SELECT SlaId, [Index], 1, 1, 4, 1, 3 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 2

	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 3, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 2 AND PriorityValue = 4

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 3 UNION ALL
	                        SELECT SlaId, [Index], 1, 1, 4, 1, 4 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 3

	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 4, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 2 AND PriorityValue = 5

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 2 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 4 UNION ALL
	                        SELECT SlaId, [Index], 1, 1, 4, 1, 5 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 4
	
	                        INSERT [dbo].[SlaGoals] ([SlaId], [Index], [CalendarId], TimeOutInSeconds, AllRemainingIssues) 
	                        SELECT @slaId, 5, [CalendarId], [ResolutionTimeInMinutes] * 60, 0 FROM [dbo].[SlaResolutionOLDs] WHERE SlaId = @slaIdOld AND TicketTypeValue = 3 AND PriorityValue = 3

	                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
	                        SELECT SlaId, [Index], 1, 0, 1, 1, 3 FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND [Index] = 5


	                        DECLARE @nextindex int
	                        SET @nextindex = (SELECT ISNULL(MAX([Index]) + 1, 0) FROM [dbo].[SlaGoals] WHERE SlaId = @slaId)

	                        DECLARE @calendarId int
	                        SET @calendarId = (SELECT TOP 1 Id FROM [dbo].[Calendars])

	                        INSERT [dbo].[SlaGoals] ([SlaId],[Index],[CalendarId],[TimeOutInSeconds],[AllRemainingIssues])
	                        VALUES (@slaId, @nextindex, @calendarId, NULL, 1)


	                        DECLARE @customerId int
	                        SET @customerId = (SELECT [CustomerId] FROM [dbo].[SlaOLDs] WHERE Id = @slaIdOld)

	                        DECLARE @condIndex int
	                        SET @condIndex = 2

	                        IF (@customerId IS NOT NULL)
	                        BEGIN
		                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
		                        SELECT SlaId, [Index], 1, @condIndex, 7, 1, @customerId FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND AllRemainingIssues = 0
		
		                        SET @condIndex = @condIndex + 1
	                        END

	                        DECLARE @serviceId int
	                        SET @serviceId = (SELECT [ServiceId] FROM [dbo].[SlaOLDs] WHERE Id = @slaIdOld)

	                        IF (@serviceId IS NOT NULL)
	                        BEGIN
		                        INSERT [dbo].[SlaGoalConditions] ([SlaId], [SlaGoalIndex], [IsAND], [Index], [ConditionField], ConditionOperator, IntValue) 
		                        SELECT SlaId, [Index], 1, @condIndex, 5, 1, @serviceId FROM [dbo].[SlaGoals] WHERE SlaId = @slaId AND AllRemainingIssues = 0

		                        SET @condIndex = @condIndex + 1
	                        END


                            SET @i = @i + 1
                        END
                  END
                  ELSE
                  BEGIN
	                INSERT [dbo].[Slas] ([Name], [Disabled], [SlaType]) 
	                VALUES ('%DEFAULT%', 1, 2)
                  END
                ");
        }
        
        private void SlaUpdate2_Down()
        {
            DropForeignKey("dbo.SlaGoalConditions", new[] { "SlaId", "SlaGoalIndex" }, "dbo.SlaGoals");
            DropForeignKey("dbo.SlaGoals", "SlaId", "dbo.Slas");
            DropForeignKey("dbo.SlaGoals", "CalendarId", "dbo.Calendars");
            DropIndex("dbo.SlaGoals", new[] { "CalendarId" });
            DropIndex("dbo.SlaGoals", new[] { "SlaId" });
            DropIndex("dbo.SlaGoalConditions", new[] { "SlaId", "SlaGoalIndex" });
            DropTable("dbo.Slas");
            DropTable("dbo.SlaGoals");
            DropTable("dbo.SlaGoalConditions");
        }
        
        private void SlaUpdate3_Up()
        {
            // Create table with foreign key (while the target table dbo.Slas already exists)
            CreateTable(
                "dbo.TicketSlas",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        SlaId = c.Int(nullable: false),
                        HistoryIndex = c.Int(nullable: false),
                        SlaGoalSlaId = c.Int(),
                        SlaGoalIndex = c.Int(),
                        Broken = c.Boolean(nullable: false),
                        LastHistoryLowerBoundUTC = c.DateTime(nullable: false),
                        NextHistoryLowerBoundUTC = c.DateTime(),
                        SlaGoalCalculatedTime = c.Long(),
                        SlaGoalCalculationLog = c.String(),
                        SlaGoalElapsedTime = c.Long(),
                    })
                .PrimaryKey(t => new { t.TicketId, t.SlaId, t.HistoryIndex })
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .ForeignKey("dbo.SlaGoals", t => new { t.SlaGoalSlaId, t.SlaGoalIndex })
                .ForeignKey("dbo.Slas", t => t.SlaId, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.SlaId)
                .Index(t => new { t.SlaGoalSlaId, t.SlaGoalIndex });
        }
        
        private void SlaUpdate3_Down()
        {
            DropForeignKey("dbo.TicketSlas", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.TicketSlas", new[] { "SlaGoalSlaId", "SlaGoalIndex" }, "dbo.SlaGoals");
            DropForeignKey("dbo.TicketSlas", "SlaId", "dbo.Slas");
            DropIndex("dbo.TicketSlas", new[] { "SlaGoalSlaId", "SlaGoalIndex" });
            DropIndex("dbo.TicketSlas", new[] { "SlaId" });
            DropIndex("dbo.TicketSlas", new[] { "TicketId" });
            DropTable("dbo.TicketSlas");
        }
        
        private void ServiceReactivateAndSkipAcceptedState_Up()
        {
            AddColumn("dbo.Services", "WfDisableIncidentAcceptedState", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "WfDisableServiceRequestAcceptedState", c => c.Boolean(nullable: false));
            AddColumn("dbo.Services", "AllowReactivateIncidents", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowReactivateServiceRequests", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowReactivateProblems", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowReactivateChanges", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Services", "AllowReactivateIncidentsMinutes", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Services", "AllowReactivateServiceRequestsMinutes", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Services", "AllowReactivateProblemsMinutes", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Services", "AllowReactivateChangesMinutes", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        private void ServiceReactivateAndSkipAcceptedState_Down()
        {
            DropColumn("dbo.Services", "AllowReactivateChangesMinutes");
            DropColumn("dbo.Services", "AllowReactivateProblemsMinutes");
            DropColumn("dbo.Services", "AllowReactivateServiceRequestsMinutes");
            DropColumn("dbo.Services", "AllowReactivateIncidentsMinutes");
            DropColumn("dbo.Services", "AllowReactivateChanges");
            DropColumn("dbo.Services", "AllowReactivateProblems");
            DropColumn("dbo.Services", "AllowReactivateServiceRequests");
            DropColumn("dbo.Services", "AllowReactivateIncidents");
            DropColumn("dbo.Services", "WfDisableServiceRequestAcceptedState");
            DropColumn("dbo.Services", "WfDisableIncidentAcceptedState");
        }
        
        private void SlaUpdate4_Up()
        {
            DropColumn("dbo.Tickets", "ManualDeadline");
        }
        
        private void SlaUpdate4_Down()
        {
            AddColumn("dbo.Tickets", "ManualDeadline", c => c.Boolean(nullable: false));
        }
        
        private void SlaUpdate5_Up()
        {
            AddColumn("dbo.CustomColumns", "SlaId", c => c.Int());
            AddColumn("dbo.ReportColumns", "SlaId", c => c.Int());
            CreateIndex("dbo.CustomColumns", "SlaId");
            CreateIndex("dbo.ReportColumns", "SlaId");
            AddForeignKey("dbo.CustomColumns", "SlaId", "dbo.Slas", "Id");
            AddForeignKey("dbo.ReportColumns", "SlaId", "dbo.Slas", "Id");
        }
        
        private void SlaUpdate5_Down()
        {
            DropForeignKey("dbo.ReportColumns", "SlaId", "dbo.Slas");
            DropForeignKey("dbo.CustomColumns", "SlaId", "dbo.Slas");
            DropIndex("dbo.ReportColumns", new[] { "SlaId" });
            DropIndex("dbo.CustomColumns", new[] { "SlaId" });
            DropColumn("dbo.ReportColumns", "SlaId");
            DropColumn("dbo.CustomColumns", "SlaId");
        }
        
        private void SlaUpdate6_Up()
        {
            var table = CreateTable(
                "dbo.TicketStateLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        TicketState = c.Int(nullable: false),
                        EnteredUtc = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true);

            table.Index(t => new { t.TicketId, t.EnteredUtc }, name: "IX_TicketIdAndEnteredUtc");

            Sql(@"INSERT [dbo].[TicketStateLogs]([TicketId], [TicketState], [EnteredUtc]) SELECT [TicketId],[TicketState],[LastEnteredUTC] FROM [dbo].[TicketStateDurations]");

            DropForeignKey("dbo.TicketStateDurations", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketStateDurations", new[] { "TicketId" });
            DropTable("dbo.TicketStateDurations");
        }
        
        private void SlaUpdate6_Down()
        {
            var table = CreateTable(
                "dbo.TicketStateDurations",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        TicketState = c.Int(nullable: false),
                        CummulativeDurationInSeconds = c.Int(nullable: false),
                        LastEnteredUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.TicketState });
            
            CreateIndex("dbo.TicketStateDurations", "TicketId");
            AddForeignKey("dbo.TicketStateDurations", "TicketId", "dbo.Tickets", "Id", cascadeDelete: true);
            DropForeignKey("dbo.TicketStateLogs", "TicketId", "dbo.Tickets");
            DropIndex("dbo.TicketStateLogs", "IX_TicketIdAndEnteredUtc");
            DropTable("dbo.TicketStateLogs");
        }

        private void EF612_Up()
        {
            CreateIndex("dbo.CustomFormFieldItemsInTickets", "CustomFormFieldId");
            CreateIndex("dbo.CustomFormFieldItemsInTickets", "TicketId");
        }

        private void EF612_Down()
        {
            DropIndex("dbo.CustomFormFieldItemsInTickets", new[] { "TicketId" });
            DropIndex("dbo.CustomFormFieldItemsInTickets", new[] { "CustomFormFieldId" });
        }

        private void SlaOldDrop_Up()
        {
            DropForeignKey("dbo.SlaResolutionOLDs", "CalendarId", "dbo.Calendars");
            DropForeignKey("dbo.SlaOLDs", "CustomerId", "dbo.Customers");
            DropForeignKey("dbo.SlaOLDs", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.SlaResolutionOLDs", "SlaId", "dbo.SlaOLDs");
            DropIndex("dbo.SlaResolutionOLDs", new[] { "SlaId" });
            DropIndex("dbo.SlaResolutionOLDs", new[] { "CalendarId" });
            DropIndex("dbo.SlaOLDs", new[] { "ServiceId" });
            DropIndex("dbo.SlaOLDs", new[] { "CustomerId" });
            DropTable("dbo.SlaResolutionOLDs");
            DropTable("dbo.SlaOLDs");
        }

        private void SlaOldDrop_Down()
        {
            CreateTable(
                "dbo.SlaOLDs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomerId = c.Int(),
                        ServiceId = c.Int(),
                        Name = c.String(nullable: false, maxLength: 256),
                        Description = c.String(),
                        Disabled = c.Boolean(nullable: false),
                        CalculationInterval = c.String(),
                        OperatorSlaManager = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SlaResolutionOLDs",
                c => new
                    {
                        SlaId = c.Int(nullable: false),
                        TicketTypeValue = c.Int(nullable: false),
                        PriorityValue = c.Int(nullable: false),
                        CalendarId = c.Int(nullable: false),
                        ResolutionTimeInMinutes = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SlaId, t.TicketTypeValue, t.PriorityValue });
            
            CreateIndex("dbo.SlaOLDs", "CustomerId");
            CreateIndex("dbo.SlaOLDs", "ServiceId");
            CreateIndex("dbo.SlaResolutionOLDs", "CalendarId");
            CreateIndex("dbo.SlaResolutionOLDs", "SlaId");
            AddForeignKey("dbo.SlaResolutionOLDs", "SlaId", "dbo.SlaOLDs", "Id", cascadeDelete: true);
            AddForeignKey("dbo.SlaOLDs", "ServiceId", "dbo.Services", "Id");
            AddForeignKey("dbo.SlaOLDs", "CustomerId", "dbo.Customers", "Id");
            AddForeignKey("dbo.SlaResolutionOLDs", "CalendarId", "dbo.Calendars", "Id", cascadeDelete: true);
        }
    }
}
