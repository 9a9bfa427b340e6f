/*
 * Moves automation data from the old automation tables to the automation-event model. Up first
 * creates a per-ticket scheduler-run table and adds two new columns. It then runs one T-SQL script
 * that copies each automation into the event tables, along with its runs, its actions of kinds 1,
 * 3 and 4 with their recipients, and its conditions. Finally it drops the old tables. The script
 * walks automations with an outer cursor and uses nested cursors for email actions and conditions,
 * relying on SCOPE_IDENTITY to link each child row to the parent row just inserted. Down rebuilds
 * the old table shapes with keys, indexes and foreign keys, and removes the scheduler table and
 * the two columns.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ConvertAutomationsToAutomationEvents : DbMigration
    {
        /// <summary>
        /// Order matters here. The scheduler table and both columns must exist before the script
        /// runs, because it inserts into them. The old tables can be dropped only after the script
        /// has read them. Each new event gets Index = old Order plus the largest Index already in
        /// AutomationEvents, so migrated events follow the existing ones. For example, with a
        /// current maximum of 7, an automation of Order 2 gets Index 9. On an empty table, ISNULL
        /// makes the offset 0.
        /// </summary>
        public override void Up()
        {
            // The composite primary key allows one run row per ticket and event. The script fills
            // this table from AutomationRuns, whose key is (TicketId, AutomationId) as Down shows.
            // The rows copied for one automation therefore have distinct TicketIds and land under
            // a single new event id without key clashes. Deleting a ticket or an event removes its
            // runs through the cascading foreign keys.
            CreateTable(
                "dbo.AutomationEventSchedulerRuns",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        AutomationEventId = c.Int(nullable: false),
                        RunUtc = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.AutomationEventId })
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.TicketId, cascadeDelete: true)
                .Index(t => t.TicketId)
                .Index(t => t.AutomationEventId);
            
            // This column is added before the script because the Action 1 conversion sets it to 1
            // on each new action. That conversion goes row by row through a cursor, since each new
            // action id is needed for its recipient rows. Recipients without a UserProviderKey
            // keep their stored Email. Keyed recipients take Id and Email from AspNetUsers. A key
            // that matches no user, or a user without an email, yields no value row.
            AddColumn("dbo.AutomationEventActions", "IsPlaintText", c => c.Boolean(nullable: false));
            // Nullable; the script fills it from each old condition's SpecialValue.
            AddColumn("dbo.TicketConditionValues", "ValueSpecialValue", c => c.Int());

            // Inside each condition iteration, the script rebuilds the tree for the whole event so
            // far. Every OR condition (IsAND = 0) of the event is parented under one AND condition
            // picked with TOP 1, or gets a NULL parent while the event has no AND condition. Then
            // one condition that has a parent is switched to IsAND = 1. Field codes are remapped
            // from highest to lowest because the old and new ranges overlap: old 5 becomes 10 only
            // after old 10 has become 17, and old 3 becomes 11 after old 11 has become 18, so no
            // value is moved twice.
            Sql(
                @"
                DECLARE @AutomationId int
                DECLARE @AutomationEventId int
                DECLARE @AutomationActionId int
                DECLARE @AutomationEventActionId int
                DECLARE @AutomationConditionId int
                DECLARE @AutomationEventConditionId int
                DECLARE @AutomationEventMaxIndex int

                SET @AutomationEventMaxIndex = (SELECT ISNULL(Max([Index]),0) FROM dbo.AutomationEvents)

                DECLARE MY_CURSOR CURSOR 
                  LOCAL STATIC READ_ONLY FORWARD_ONLY
                FOR 
                SELECT DISTINCT AutomationId 
                FROM Automations

                OPEN MY_CURSOR
                FETCH NEXT FROM MY_CURSOR INTO @AutomationId
                WHILE @@FETCH_STATUS = 0
                BEGIN 
                    INSERT INTO dbo.AutomationEvents(Disabled, Name, Type, [Index], StopProcessingOtherRules)
                    SELECT Disabled, Title, 1, ([Order] + @AutomationEventMaxIndex), 0
                    FROM dbo.Automations WHERE AutomationId = @AutomationId;
                    
                    SET @AutomationEventId = SCOPE_IDENTITY();
                    
                    INSERT INTO dbo.AutomationEventSchedulerRuns(TicketId, AutomationEventId, RunUtc)
                    SELECT TicketId, @AutomationEventId,RunUTC
                    FROM dbo.AutomationRuns WHERE AutomationId = @AutomationId;

                    INSERT INTO dbo.AutomationEventSources(AutomationEventId, Event)
                    VALUES(@AutomationEventId, 2);

                    INSERT INTO dbo.AutomationEventActions(AutomationEventId, IsPublic, [Index], ActionType, Text)
                    SELECT @AutomationEventId, 0, [Order], 14, StringValue
                    FROM dbo.AutomationActions WHERE AutomationId = @AutomationId AND Action = 3;

                    INSERT INTO dbo.AutomationEventActions(AutomationEventId, IsPublic, [Index], ActionType)
                    SELECT @AutomationEventId, 0, [Order], 9
                    FROM dbo.AutomationActions WHERE AutomationId = @AutomationId AND Action = 4;

                    --Akce
                    DECLARE MY_CURSOR_AUTOMATION_ACTION CURSOR 
                      LOCAL STATIC READ_ONLY FORWARD_ONLY
                    FOR 
                    SELECT DISTINCT AutomationActionId 
                    FROM dbo.AutomationActions WHERE AutomationId = @AutomationId AND Action = 1;

                    OPEN MY_CURSOR_AUTOMATION_ACTION
                    FETCH NEXT FROM MY_CURSOR_AUTOMATION_ACTION INTO @AutomationActionId
                    WHILE @@FETCH_STATUS = 0
                    BEGIN 
                        INSERT INTO dbo.AutomationEventActions(AutomationEventId, IsPublic, [Index], ActionType, Subject, Text, IsPlaintText)
                        SELECT @AutomationEventId, 0, [Order], 10, EmailSubject, EmailBody, 1
                        FROM dbo.AutomationActions WHERE AutomationId = @AutomationId AND Action = 1 AND AutomationActionId = @AutomationActionId;

                        SET @AutomationEventActionId = SCOPE_IDENTITY();

                        INSERT INTO dbo.AutomationEventActionValues(AutomationEventActionId, ValueEmail, ValueSpecial)
                        SELECT @AutomationEventActionId, Email, SpecialValue
                        FROM dbo.AutomationActionUsers WHERE AutomationActionId = @AutomationActionId AND UserProviderKey IS NULL;

                        INSERT INTO dbo.AutomationEventActionValues(AutomationEventActionId,ValueString, ValueEmail, ValueSpecial)
                        SELECT @AutomationEventActionId,dbo.AspNetUsers.Id, dbo.AspNetUsers.Email, SpecialValue
                        FROM dbo.AutomationActionUsers
                        INNER JOIN dbo.AspNetUsers ON dbo.AspNetUsers.Id = dbo.AutomationActionUsers.UserProviderKey
                        WHERE AutomationActionId = @AutomationActionId AND UserProviderKey IS NOT NULL AND dbo.AspNetUsers.Email IS NOT NULL;

                        FETCH NEXT FROM MY_CURSOR_AUTOMATION_ACTION INTO @AutomationActionId
                    END
                    CLOSE MY_CURSOR_AUTOMATION_ACTION
                    DEALLOCATE MY_CURSOR_AUTOMATION_ACTION
                    --konec akcí

                    --Podmínky
                    DECLARE MY_CURSOR_AUTOMATION_CONDITION CURSOR 
                      LOCAL STATIC READ_ONLY FORWARD_ONLY
                    FOR 
                    SELECT DISTINCT AutomationConditionId 
                    FROM dbo.AutomationConditions WHERE AutomationId = @AutomationId;

                    OPEN MY_CURSOR_AUTOMATION_CONDITION
                    FETCH NEXT FROM MY_CURSOR_AUTOMATION_CONDITION INTO @AutomationConditionId
                    WHILE @@FETCH_STATUS = 0
                    BEGIN 
                        INSERT INTO dbo.TicketConditions([Index], IsAND, ConditionOperator, ConditionField, PriorityId)
                        SELECT [Order], IsAND, AutomationOperator, AutomationField, PriorityId
                        FROM dbo.AutomationConditions WHERE AutomationConditionId = @AutomationConditionId;
                        
                        SET @AutomationEventConditionId = SCOPE_IDENTITY();

                        --vložím hodnoty podmínek, specialvalue je tu možno ignorovat je pak řešeno přes HasValue
                        INSERT INTO dbo.TicketConditionValues(TicketConditionId,ValueInt,ValueString,ValueDateTime,ValueSpecialValue)
                        SELECT @AutomationEventConditionId, IntValue, StringValue, DateTimeValue,SpecialValue
                        FROM dbo.AutomationConditions WHERE AutomationConditionId = @AutomationConditionId;

                        INSERT INTO dbo.AutomationEventConditions(Id, AutomationEventId) VALUES (@AutomationEventConditionId, @AutomationEventId);

                        --převod starého before after na nové 
                        UPDATE dbo.TicketConditions SET ConditionOperator = 9 WHERE Id = @AutomationEventConditionId AND ConditionOperator = 5;
                        UPDATE dbo.TicketConditions SET ConditionOperator = 10 WHERE Id = @AutomationEventConditionId AND ConditionOperator = 6;

                        --převod AutomationFieldEnum na TicketConditionFieldEnum, ZALEZI NA PORADI!!!
                        UPDATE dbo.TicketConditions SET ConditionField = 23 WHERE Id = @AutomationEventConditionId AND ConditionField = 16; --DepartmentIndirectParent
                        UPDATE dbo.TicketConditions SET ConditionField = 22 WHERE Id = @AutomationEventConditionId AND ConditionField = 15; --DepartmentParent
                        UPDATE dbo.TicketConditions SET ConditionField = 20 WHERE Id = @AutomationEventConditionId AND ConditionField = 14; --TimeSpanWithoutSolver
                        UPDATE dbo.TicketConditions SET ConditionField = 19 WHERE Id = @AutomationEventConditionId AND ConditionField = 13; --TimeSpanSinceSolved
                        UPDATE dbo.TicketConditions SET ConditionField = 18 WHERE Id = @AutomationEventConditionId AND ConditionField = 11; --TimeSpanTillDeadLine
                        UPDATE dbo.TicketConditions SET ConditionField = 17 WHERE Id = @AutomationEventConditionId AND ConditionField = 10; --timespansinceupdate
                        UPDATE dbo.TicketConditions SET ConditionField = 10 WHERE Id = @AutomationEventConditionId AND ConditionField = 5; --service
                        UPDATE dbo.TicketConditions SET ConditionField = 11 WHERE Id = @AutomationEventConditionId AND ConditionField = 3; --source
                        UPDATE dbo.TicketConditions SET ConditionField = 21 WHERE Id = @AutomationEventConditionId AND ConditionField = 2; --ticketsummarystate
                        UPDATE dbo.TicketConditions SET ConditionField = 12 WHERE Id = @AutomationEventConditionId AND ConditionField = 1; --tickettype

                        --přesun or pod and
                        UPDATE tc SET ParentTicketConditionId = (SELECT TOP 1 slV.Id FROM dbo.TicketConditions AS slV 
                            INNER JOIN dbo.AutomationEventConditions ON dbo.AutomationEventConditions.Id = slV.Id
                            WHERE dbo.AutomationEventConditions.AutomationEventId = @AutomationEventId AND IsAND = 1)
                        FROM dbo.TicketConditions AS tc
                        INNER JOIN dbo.AutomationEventConditions ON dbo.AutomationEventConditions.Id = tc.Id
                        WHERE tc.IsAND = 0 AND dbo.AutomationEventConditions.AutomationEventId = @AutomationEventId;

                        --první or musí se změnit na AND
                        UPDATE tc SET IsAND = 1 
                        FROM dbo.TicketConditions AS tc
                        INNER JOIN dbo.AutomationEventConditions ON dbo.AutomationEventConditions.Id = tc.Id
                        WHERE dbo.AutomationEventConditions.AutomationEventId = @AutomationEventId AND tc.Id 
                                            IN(SELECT TOP (1) Min(tc2.Id)
                                            FROM dbo.TicketConditions AS tc2
                                            INNER JOIN dbo.AutomationEventConditions ON dbo.AutomationEventConditions.Id = tc2.Id
                                            WHERE tc2.ParentTicketConditionId IS NOT NULL AND dbo.AutomationEventConditions.AutomationEventId = @AutomationEventId
                                            GROUP BY tc2.Id)

                        FETCH NEXT FROM MY_CURSOR_AUTOMATION_CONDITION INTO @AutomationConditionId
                    END
                    CLOSE MY_CURSOR_AUTOMATION_CONDITION
                    DEALLOCATE MY_CURSOR_AUTOMATION_CONDITION

                    FETCH NEXT FROM MY_CURSOR INTO @AutomationId
                END
                CLOSE MY_CURSOR
                DEALLOCATE MY_CURSOR
            "
            );

            // Constraints are removed before the tables are dropped. Automations is dropped while
            // AutomationConditions and AutomationRuns still exist, and their foreign keys would
            // otherwise block that drop.
            DropForeignKey("dbo.AutomationConditions", "AutomationId", "dbo.Automations");
            DropForeignKey("dbo.AutomationConditions", "PriorityId", "dbo.Priorities");
            DropForeignKey("dbo.AutomationActions", "AutomationId", "dbo.Automations");
            DropForeignKey("dbo.AutomationActionUsers", "AutomationActionId", "dbo.AutomationActions");
            DropForeignKey("dbo.AutomationRuns", "AutomationId", "dbo.Automations");
            DropForeignKey("dbo.AutomationRuns", "TicketId", "dbo.Tickets");
            // These are the indexes on the old tables' foreign-key columns; they go together with
            // the keys.
            DropIndex("dbo.AutomationActions", new[] { "AutomationId" });
            DropIndex("dbo.AutomationConditions", new[] { "AutomationId" });
            DropIndex("dbo.AutomationConditions", new[] { "PriorityId" });
            DropIndex("dbo.AutomationActionUsers", new[] { "AutomationActionId" });
            DropIndex("dbo.AutomationRuns", new[] { "TicketId" });
            DropIndex("dbo.AutomationRuns", new[] { "AutomationId" });
            // After these drops the old rows exist only in the form the script copied into the
            // event tables.
            DropTable("dbo.AutomationActions");
            DropTable("dbo.Automations");
            DropTable("dbo.AutomationConditions");
            DropTable("dbo.AutomationActionUsers");
            DropTable("dbo.AutomationRuns");
        }
        
        /// <summary>
        /// Rolls back in reverse order. The old tables are recreated empty with only primary keys,
        /// then the new table and columns are removed. Indexes and foreign keys are added last,
        /// once every table they refer to exists. Events created by Up stay in AutomationEvents and
        /// its related tables.
        /// </summary>
        public override void Down()
        {
            // Recreated with the composite key (TicketId, AutomationId), so a ticket can hold one
            // run per automation; its foreign keys are added at the end.
            CreateTable(
                "dbo.AutomationRuns",
                c => new
                    {
                        TicketId = c.Int(nullable: false),
                        AutomationId = c.Int(nullable: false),
                        RunUTC = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.TicketId, t.AutomationId });
            
            // Either column may be null, matching how the script in Up split recipients on whether
            // UserProviderKey is set.
            CreateTable(
                "dbo.AutomationActionUsers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        Email = c.String(maxLength: 256),
                        SpecialValue = c.Int(),
                        AutomationActionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Condition values are spread over optional typed columns, the same ones Up copied
            // into TicketConditionValues. PriorityId gets a non-cascading foreign key below.
            CreateTable(
                "dbo.AutomationConditions",
                c => new
                    {
                        AutomationConditionId = c.Int(nullable: false, identity: true),
                        AutomationId = c.Int(nullable: false),
                        IsAND = c.Boolean(nullable: false),
                        AutomationField = c.Int(nullable: false),
                        AutomationOperator = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        IntValue = c.Int(),
                        StringValue = c.String(),
                        DateTimeValue = c.DateTime(),
                        SpecialValue = c.Int(),
                        PriorityId = c.Int(),
                    })
                .PrimaryKey(t => t.AutomationConditionId);
            
            // Title is required and limited to 256 characters; the script in Up copied it into
            // each event's Name.
            CreateTable(
                "dbo.Automations",
                c => new
                    {
                        AutomationId = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false, maxLength: 256),
                        Disabled = c.Boolean(nullable: false),
                        UserProviderKey = c.String(maxLength: 184, unicode: false),
                        Order = c.Int(nullable: false),
                        ShowOnTicketDetail = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.AutomationId);
            
            // Action holds the action kind. Up converted kinds 1, 3 and 4, reading EmailSubject,
            // EmailBody and StringValue for them.
            CreateTable(
                "dbo.AutomationActions",
                c => new
                    {
                        AutomationActionId = c.Int(nullable: false, identity: true),
                        AutomationId = c.Int(nullable: false),
                        Action = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        EmailSubject = c.String(),
                        EmailBody = c.String(),
                        StringValue = c.String(),
                    })
                .PrimaryKey(t => t.AutomationActionId);
            
            // The scheduler table's foreign keys and indexes are dropped before the table itself
            // is dropped below.
            DropForeignKey("dbo.AutomationEventSchedulerRuns", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.AutomationEventSchedulerRuns", "AutomationEventId", "dbo.AutomationEvents");
            DropIndex("dbo.AutomationEventSchedulerRuns", new[] { "AutomationEventId" });
            DropIndex("dbo.AutomationEventSchedulerRuns", new[] { "TicketId" });
            // The scheduler run history and the ValueSpecialValue and IsPlaintText columns are lost on rollback.
            DropColumn("dbo.TicketConditionValues", "ValueSpecialValue");
            DropColumn("dbo.AutomationEventActions", "IsPlaintText");
            DropTable("dbo.AutomationEventSchedulerRuns");
            // The indexes on the old foreign-key columns are restored before the keys themselves.
            CreateIndex("dbo.AutomationRuns", "AutomationId");
            CreateIndex("dbo.AutomationRuns", "TicketId");
            CreateIndex("dbo.AutomationActionUsers", "AutomationActionId");
            CreateIndex("dbo.AutomationConditions", "PriorityId");
            CreateIndex("dbo.AutomationConditions", "AutomationId");
            CreateIndex("dbo.AutomationActions", "AutomationId");
            // Foreign keys come last, after all five old tables exist, because
            // AutomationActionUsers points at AutomationActions and three tables point at
            // Automations. Each of these cascades: deleting an automation removes its actions,
            // conditions and runs, deleting an action removes its users, and deleting a ticket
            // removes its runs.
            AddForeignKey("dbo.AutomationRuns", "TicketId", "dbo.Tickets", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutomationRuns", "AutomationId", "dbo.Automations", "AutomationId", cascadeDelete: true);
            AddForeignKey("dbo.AutomationActionUsers", "AutomationActionId", "dbo.AutomationActions", "AutomationActionId", cascadeDelete: true);
            AddForeignKey("dbo.AutomationActions", "AutomationId", "dbo.Automations", "AutomationId", cascadeDelete: true);
            // PriorityId is nullable and this key does not cascade, so a priority still referenced
            // by a condition cannot be deleted.
            AddForeignKey("dbo.AutomationConditions", "PriorityId", "dbo.Priorities", "Id");
            AddForeignKey("dbo.AutomationConditions", "AutomationId", "dbo.Automations", "AutomationId", cascadeDelete: true);
        }
    }
}
