/*
 * Moves the database schema forward and back for the automation-event feature. Up renames five
 * many-to-many join tables and rebuilds each one's composite primary key with its two columns
 * swapped. It creates seven automation tables with their keys, foreign keys and indexes, and makes
 * TicketTags.OwnerUserProviderKey nullable. Down undoes the same steps in reverse, so each object
 * it touches is freed of its dependents before it is changed or dropped.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AutomationEvent : DbMigration
    {
        /// <summary>
        /// Each rename runs first, so every later step in this method refers to the new table name.
        /// The old primary keys are dropped before the new tables are built and are re-added only
        /// at the very end.
        /// </summary>
        public override void Up()
        {
            // Each rename swaps the order of the two entity names in the join table's name, for
            // example FolderOperatorGroups becomes OperatorGroupFolders. Only the name changes
            // here, so the rows and columns stay as they were.
            RenameTable(name: "dbo.OperatorGroupCalendarSchedulers", newName: "CalendarSchedulerOperatorGroups");
            RenameTable(name: "dbo.FolderOperatorGroups", newName: "OperatorGroupFolders");
            RenameTable(name: "dbo.InternalNotificationOperatorGroups", newName: "OperatorGroupInternalNotifications");
            RenameTable(name: "dbo.CustomerFolders", newName: "FolderCustomers");
            RenameTable(name: "dbo.InternalGroupInternalNotifications", newName: "InternalNotificationInternalGroups");
            // A primary key's column order cannot be changed in place, so each renamed join table
            // loses its key here and gets it back with the columns reordered at the end of Up.
            DropPrimaryKey("dbo.CalendarSchedulerOperatorGroups");
            DropPrimaryKey("dbo.OperatorGroupFolders");
            DropPrimaryKey("dbo.OperatorGroupInternalNotifications");
            DropPrimaryKey("dbo.FolderCustomers");
            DropPrimaryKey("dbo.InternalNotificationInternalGroups");
            // A log row must point at a ticket, because TicketId is required. Its link to an
            // automation event is optional, since AutomationEventId is nullable, and neither
            // foreign key cascades. Deleting a referenced ticket or automation event is therefore
            // refused while log rows still point at it. Subject text is capped at 120 characters
            // and Status at 20.
            CreateTable(
                "dbo.AutomationEventLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TicketId = c.Int(nullable: false),
                        ProviderName = c.String(maxLength: 256),
                        ProviderKey = c.String(maxLength: 256),
                        Category = c.String(maxLength: 256),
                        ProviderSubject = c.String(maxLength: 120),
                        ProviderBody = c.String(maxLength: 256),
                        ProviderBodyPlainText = c.String(maxLength: 256),
                        AutomationEventId = c.Int(),
                        Sender = c.String(maxLength: 256),
                        Receiver = c.String(maxLength: 256),
                        ReceiverCc = c.String(maxLength: 256),
                        MessageTypeId = c.Int(),
                        RetryCount = c.Int(),
                        Status = c.String(maxLength: 20),
                        ErrorCode = c.Int(),
                        IsError = c.Boolean(nullable: false),
                        Date = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId)
                .ForeignKey("dbo.Tickets", t => t.TicketId)
                .Index(t => t.AutomationEventId)
                .Index(t => t.TicketId);
            
            // This is the root table of the feature. Actions, conditions and sources all point at
            // it with cascading deletes, so removing one automation event row also removes all of
            // those child rows.
            CreateTable(
                "dbo.AutomationEvents",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsServiceRecall = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        Type = c.String(nullable: false, maxLength: 256),
                        SortOrder = c.Int(nullable: false),
                        Frequency = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // An action must belong to one automation event, and it is deleted along with that
            // event. The priority, impact, urgency, value and service references are all nullable,
            // so an action sets only the ones it uses. Those references do not cascade.
            CreateTable(
                "dbo.AutomationEventActions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AutomationEventId = c.Int(nullable: false),
                        Action = c.String(),
                        ActionFriendlyName = c.String(),
                        ActionGroup = c.String(),
                        Protected = c.Boolean(nullable: false),
                        DeltaTime = c.Int(),
                        PriorityId = c.Int(),
                        PriorityImpactId = c.Int(),
                        PriorityUrgencyId = c.Int(),
                        PriorityValueId = c.Int(),
                        ServiceId = c.Int(),
                        RecipientTypeValue = c.Int(nullable: false),
                        ReminderValue = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .ForeignKey("dbo.Priorities", t => t.PriorityId)
                .ForeignKey("dbo.PriorityImpacts", t => t.PriorityImpactId)
                .ForeignKey("dbo.PriorityUrgencies", t => t.PriorityUrgencyId)
                .ForeignKey("dbo.PriorityValues", t => t.PriorityValueId)
                .ForeignKey("dbo.Services", t => t.ServiceId)
                .Index(t => t.PriorityId)
                .Index(t => t.PriorityUrgencyId)
                .Index(t => t.PriorityImpactId)
                .Index(t => t.PriorityValueId)
                .Index(t => t.ServiceId)
                .Index(t => t.AutomationEventId);
            
            // Value rows hang off a single action and are deleted when it is deleted. Together
            // with the cascade from actions to events, deleting an event therefore clears its
            // actions and then their values.
            CreateTable(
                "dbo.AutomationEventActionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AutomationEventActionId = c.Int(nullable: false),
                        OwnerUserId = c.Int(),
                        OwnerProviderUserIRI = c.String(),
                        OwnerProviderGroupIRI = c.String(),
                        Status = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEventActions", t => t.AutomationEventActionId, cascadeDelete: true)
                .Index(t => t.AutomationEventActionId);
            
            // ParentAutomationEventConditionId points back into this same table, so conditions can
            // form a tree. A root condition has a null parent. That self-reference has no cascade,
            // so a parent with children cannot be deleted on its own. PriorityId is required,
            // unlike the optional priority on actions.
            CreateTable(
                "dbo.AutomationEventConditions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AutomationEventId = c.Int(nullable: false),
                        ParentAutomationEventConditionId = c.Int(),
                        PriorityId = c.Int(nullable: false),
                        OwnerUserIsAssigned = c.Boolean(nullable: false),
                        TimeAfter = c.Int(),
                        TimeElapsed = c.Int(nullable: false),
                        ConditionType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .ForeignKey("dbo.AutomationEventConditions", t => t.ParentAutomationEventConditionId)
                .ForeignKey("dbo.Priorities", t => t.PriorityId)
                .Index(t => t.AutomationEventId)
                .Index(t => t.ParentAutomationEventConditionId)
                .Index(t => t.PriorityId);
            
            // Value rows belong to one condition and are removed when that condition is removed,
            // including when the event that owns the condition is deleted.
            CreateTable(
                "dbo.AutomationEventConditionValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AutomationEventConditionId = c.Int(nullable: false),
                        StartDateTime = c.DateTime(),
                        ResourceId = c.String(),
                        ResourceType = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutomationEventConditions", t => t.AutomationEventConditionId, cascadeDelete: true)
                .Index(t => t.AutomationEventConditionId);
            
            // The composite key (AutomationEventId, Event) lets an automation event list each
            // Event value at most once. For example, (5, 2) and (5, 3) can both exist, but a
            // second (5, 2) is rejected. The separate index on AutomationEventId supports lookups
            // and cascades by the event alone.
            CreateTable(
                "dbo.AutomationEventSources",
                c => new
                    {
                        AutomationEventId = c.Int(nullable: false),
                        Event = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutomationEventId, t.Event })
                .ForeignKey("dbo.AutomationEvents", t => t.AutomationEventId, cascadeDelete: true)
                .Index(t => t.AutomationEventId);
            
            // No nullable argument is passed, so the column becomes nullable while keeping its
            // 184-character non-Unicode type. Down restores the NOT NULL rule.
            AlterColumn("dbo.TicketTags", "OwnerUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            // Each key is rebuilt with its columns in the order of the new table name. For
            // example, OperatorGroupFolders goes from (Folder_Id, OperatorGroup_Id) to
            // (OperatorGroup_Id, Folder_Id).
            AddPrimaryKey("dbo.CalendarSchedulerOperatorGroups", new[] { "CalendarScheduler_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.OperatorGroupFolders", new[] { "OperatorGroup_Id", "Folder_Id" });
            AddPrimaryKey("dbo.OperatorGroupInternalNotifications", new[] { "OperatorGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.FolderCustomers", new[] { "Folder_Id", "Customer_Id" });
            AddPrimaryKey("dbo.InternalNotificationInternalGroups", new[] { "InternalNotification_Id", "InternalGroup_Id" });
        }
        
        /// <summary>
        /// This method reverses Up in the opposite order. It drops foreign keys, then indexes and
        /// primary keys, then the tables, then restores the old keys and finally the old names. A
        /// table can only be dropped after every foreign key pointing at it is gone.
        /// </summary>
        public override void Down()
        {
            // All foreign keys on the new tables go first, including those into Tickets,
            // Priorities and Services. Without this, the DropTable calls below would be blocked by
            // the constraints.
            DropForeignKey("dbo.AutomationEventLogs", "TicketId", "dbo.Tickets");
            DropForeignKey("dbo.AutomationEventLogs", "AutomationEventId", "dbo.AutomationEvents");
            DropForeignKey("dbo.AutomationEventSources", "AutomationEventId", "dbo.AutomationEvents");
            DropForeignKey("dbo.AutomationEventActions", "ServiceId", "dbo.Services");
            DropForeignKey("dbo.AutomationEventActions", "PriorityValueId", "dbo.PriorityValues");
            DropForeignKey("dbo.AutomationEventActions", "PriorityUrgencyId", "dbo.PriorityUrgencies");
            DropForeignKey("dbo.AutomationEventActions", "PriorityImpactId", "dbo.PriorityImpacts");
            DropForeignKey("dbo.AutomationEventActions", "PriorityId", "dbo.Priorities");
            DropForeignKey("dbo.AutomationEventConditions", "PriorityId", "dbo.Priorities");
            // This self-reference has to go before AutomationEventConditions is dropped, or the
            // table would still depend on itself.
            DropForeignKey("dbo.AutomationEventConditions", "ParentAutomationEventConditionId", "dbo.AutomationEventConditions");
            DropForeignKey("dbo.AutomationEventConditionValues", "AutomationEventConditionId", "dbo.AutomationEventConditions");
            DropForeignKey("dbo.AutomationEventConditions", "AutomationEventId", "dbo.AutomationEvents");
            DropForeignKey("dbo.AutomationEventActionValues", "AutomationEventActionId", "dbo.AutomationEventActions");
            DropForeignKey("dbo.AutomationEventActions", "AutomationEventId", "dbo.AutomationEvents");
            // These indexes were created alongside the foreign keys in Up and are removed before
            // their tables are dropped.
            DropIndex("dbo.AutomationEventSources", new[] { "AutomationEventId" });
            DropIndex("dbo.AutomationEventConditionValues", new[] { "AutomationEventConditionId" });
            DropIndex("dbo.AutomationEventConditions", new[] { "PriorityId" });
            DropIndex("dbo.AutomationEventConditions", new[] { "ParentAutomationEventConditionId" });
            DropIndex("dbo.AutomationEventConditions", new[] { "AutomationEventId" });
            DropIndex("dbo.AutomationEventActionValues", new[] { "AutomationEventActionId" });
            DropIndex("dbo.AutomationEventActions", new[] { "AutomationEventId" });
            DropIndex("dbo.AutomationEventActions", new[] { "ServiceId" });
            DropIndex("dbo.AutomationEventActions", new[] { "PriorityValueId" });
            DropIndex("dbo.AutomationEventActions", new[] { "PriorityImpactId" });
            DropIndex("dbo.AutomationEventActions", new[] { "PriorityUrgencyId" });
            DropIndex("dbo.AutomationEventActions", new[] { "PriorityId" });
            DropIndex("dbo.AutomationEventLogs", new[] { "TicketId" });
            DropIndex("dbo.AutomationEventLogs", new[] { "AutomationEventId" });
            // Dropping these keys leaves the join tables without a primary key until their
            // original column order is restored below.
            DropPrimaryKey("dbo.InternalNotificationInternalGroups");
            DropPrimaryKey("dbo.FolderCustomers");
            DropPrimaryKey("dbo.OperatorGroupInternalNotifications");
            DropPrimaryKey("dbo.OperatorGroupFolders");
            DropPrimaryKey("dbo.CalendarSchedulerOperatorGroups");
            // SQL Server refuses to make a column NOT NULL while any row holds NULL in it.
            // Reverting therefore needs every OwnerUserProviderKey to be filled in first.
            AlterColumn("dbo.TicketTags", "OwnerUserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            // Dependent tables are dropped before the tables they referenced. AutomationEventLogs
            // can go last because its foreign keys were already removed above.
            DropTable("dbo.AutomationEventSources");
            DropTable("dbo.AutomationEventConditionValues");
            DropTable("dbo.AutomationEventConditions");
            DropTable("dbo.AutomationEventActionValues");
            DropTable("dbo.AutomationEventActions");
            DropTable("dbo.AutomationEvents");
            DropTable("dbo.AutomationEventLogs");
            // The keys return to their pre-Up column order, for example FolderCustomers goes back
            // to (Customer_Id, Folder_Id). This happens while the tables still carry their new
            // names, which the renames below then reverse.
            AddPrimaryKey("dbo.InternalNotificationInternalGroups", new[] { "InternalGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.FolderCustomers", new[] { "Customer_Id", "Folder_Id" });
            AddPrimaryKey("dbo.OperatorGroupInternalNotifications", new[] { "InternalNotification_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.OperatorGroupFolders", new[] { "Folder_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.CalendarSchedulerOperatorGroups", new[] { "OperatorGroup_Id", "CalendarScheduler_Id" });
            // The renames come last because every earlier step in Down refers to the tables by the
            // names that Up gave them.
            RenameTable(name: "dbo.InternalNotificationInternalGroups", newName: "InternalGroupInternalNotifications");
            RenameTable(name: "dbo.FolderCustomers", newName: "CustomerFolders");
            RenameTable(name: "dbo.OperatorGroupInternalNotifications", newName: "InternalNotificationOperatorGroups");
            RenameTable(name: "dbo.OperatorGroupFolders", newName: "FolderOperatorGroups");
            RenameTable(name: "dbo.CalendarSchedulerOperatorGroups", newName: "OperatorGroupCalendarSchedulers");
        }
    }
}
