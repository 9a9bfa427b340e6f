/*
 * Moves the calendar scheduler schema one Entity Framework migration step forward and back again.
 * Up renames four link tables and rebuilds their keys. It adds tables for scheduler users,
 * reminders, selections, and ticket and operator-group links, and adds columns to the events and
 * schedulers tables. It then copies each unavailability row onto its matching event before
 * dropping the old unavailability table. The raw SQL statements that fill the new columns must run
 * after those columns exist, and the merge must also run before its source table is dropped. Down
 * undoes the structure in near reverse order, recreating the old unavailability table and
 * restoring the previous key layouts and table names.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Enumerations;
    
    public partial class CalendarScheduler1 : DbMigration
    {
        /// <summary>
        /// Steps are ordered so that the unavailability table's constraints go first, its data is
        /// merged into the events table near the end, and the table itself is dropped last.
        /// </summary>
        public override void Up()
        {
            // The renames run before the key drops below, so every later key operation addresses
            // these tables by their new names.
            RenameTable("dbo.FolderCustomers", "CustomerFolders");
            RenameTable("dbo.OperatorGroupFolders", "FolderOperatorGroups");
            RenameTable("dbo.InternalNotificationInternalGroups", "InternalGroupInternalNotifications");
            RenameTable("dbo.OperatorGroupInternalNotifications", "InternalNotificationOperatorGroups");
            // Only the constraints and indexes go here; the table itself stays until its rows have
            // been copied into the events table further down.
            DropForeignKey("dbo.CalendarSchedulerEventUnavailabilities", "Id", "dbo.CalendarSchedulerEvents");
            DropForeignKey("dbo.CalendarSchedulerEventUnavailabilities", "UserUnavailabilityTypeId", "dbo.UserUnavailabilityTypes");
            DropIndex("dbo.CalendarSchedulerEventUnavailabilities", new[] { "Id" });
            DropIndex("dbo.CalendarSchedulerEventUnavailabilities", new[] { "UserUnavailabilityTypeId" });
            // Each link table's composite key is dropped now and re-added near the end with its
            // two columns in the opposite order.
            DropPrimaryKey("dbo.CustomerFolders");
            DropPrimaryKey("dbo.FolderOperatorGroups");
            DropPrimaryKey("dbo.InternalGroupInternalNotifications");
            DropPrimaryKey("dbo.InternalNotificationOperatorGroups");
            // One row per user key and scheduler pair; deleting the scheduler deletes these rows
            // through the cascading foreign key.
            CreateTable(
                "dbo.CalendarSchedulerUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        CalendarSchedulerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.UserProviderKey, t.CalendarSchedulerId })
                .ForeignKey("dbo.CalendarSchedulers", t => t.CalendarSchedulerId, cascadeDelete: true)
                .Index(t => t.CalendarSchedulerId);
            
            // Reminder settings per event; removing an event cascades to its reminders, and
            // ReminderTime is the only nullable column.
            CreateTable(
                "dbo.CalendarSchedulerEventReminders",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CalendarSchedulerEventId = c.Int(nullable: false),
                        RemindBefore = c.Int(nullable: false),
                        RemindInterval = c.Int(nullable: false),
                        Repeat = c.Boolean(nullable: false),
                        ReminderTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalendarSchedulerEvents", t => t.CalendarSchedulerEventId, cascadeDelete: true)
                .Index(t => t.CalendarSchedulerEventId);
            
            // Holds only user keys, which form the primary key, with no foreign key to any other
            // table.
            CreateTable(
                "dbo.CalendarSchedulerCreatedForUsers",
                c => new
                    {
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                    })
                .PrimaryKey(t => t.UserProviderKey);
            
            // Keyed by calendar and user, so a user has at most one selection row per calendar;
            // rows go when the calendar is deleted.
            CreateTable(
                "dbo.CalendarSchedulerSelections",
                c => new
                    {
                        CalendarId = c.Int(nullable: false),
                        UserProviderKey = c.String(nullable: false, maxLength: 184, unicode: false),
                        SelfSelected = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.CalendarId, t.UserProviderKey })
                .ForeignKey("dbo.CalendarSchedulers", t => t.CalendarId, cascadeDelete: true)
                .Index(t => t.CalendarId);
            
            // Join table between operator groups and schedulers; deleting either side removes the
            // link through its cascading key.
            CreateTable(
                "dbo.OperatorGroupCalendarSchedulers",
                c => new
                    {
                        OperatorGroup_Id = c.Int(nullable: false),
                        CalendarScheduler_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.OperatorGroup_Id, t.CalendarScheduler_Id })
                .ForeignKey("dbo.OperatorGroups", t => t.OperatorGroup_Id, cascadeDelete: true)
                .ForeignKey("dbo.CalendarSchedulers", t => t.CalendarScheduler_Id, cascadeDelete: true)
                .Index(t => t.OperatorGroup_Id)
                .Index(t => t.CalendarScheduler_Id);
            
            // Join table between events and tickets; the foreign key targets
            // CalendarSchedulerEvents as a whole, because after this migration classic events
            // share that table with unavailability events.
            CreateTable(
                "dbo.CalendarSchedulerEventClassicTickets",
                c => new
                    {
                        CalendarSchedulerEventClassic_Id = c.Int(nullable: false),
                        Ticket_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CalendarSchedulerEventClassic_Id, t.Ticket_Id })
                .ForeignKey("dbo.CalendarSchedulerEvents", t => t.CalendarSchedulerEventClassic_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tickets", t => t.Ticket_Id, cascadeDelete: true)
                .Index(t => t.CalendarSchedulerEventClassic_Id)
                .Index(t => t.Ticket_Id);
            
            AddColumn("dbo.CalendarSchedulerEvents", "SendReminderForEveryone", c => c.Boolean(nullable: false));
            // The five unavailability columns (type id, representation type and key, user key,
            // full name) are nullable so classic events can leave them empty; they are filled only
            // for rows merged from the old table.
            AddColumn("dbo.CalendarSchedulerEvents", "UserUnavailabilityTypeId", c => c.Int());
            AddColumn("dbo.CalendarSchedulerEvents", "UniqueId", c => c.String(maxLength: 50));
            AddColumn("dbo.CalendarSchedulerEvents", "Location", c => c.String());
            AddColumn("dbo.CalendarSchedulerEvents", "RepresentationType", c => c.Int());
            AddColumn("dbo.CalendarSchedulerEvents", "RepresentationUserProviderKey", c => c.String());
            AddColumn("dbo.CalendarSchedulerEvents", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.CalendarSchedulerEvents", "UserFullName", c => c.String());
            AddColumn("dbo.CalendarSchedulerEvents", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            // Existing events start as classic events; absence rows are re-marked further down.
            Sql("UPDATE dbo.CalendarSchedulerEvents SET Discriminator = 'CalendarSchedulerEventClassic' WHERE Discriminator = ''");
            // Of the new scheduler columns, the boolean ones are non-nullable, while ShareType,
            // UniqueId, Color, Description and UserProviderKey may hold null.
            AddColumn("dbo.CalendarSchedulers", "Description", c => c.String());
            AddColumn("dbo.CalendarSchedulers", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AddColumn("dbo.CalendarSchedulers", "Share", c => c.Boolean(nullable: false));
            AddColumn("dbo.CalendarSchedulers", "EnableOnlineExport", c => c.Boolean(nullable: false));
            AddColumn("dbo.CalendarSchedulers", "UniqueId", c => c.String(maxLength: 15));
            AddColumn("dbo.CalendarSchedulers", "ShareType", c => c.Int());
            AddColumn("dbo.CalendarSchedulers", "OthersCanAddNewEvent", c => c.Boolean(nullable: false));
            AddColumn("dbo.CalendarSchedulers", "OthersCanEditAllEvents", c => c.Boolean(nullable: false));
            AddColumn("dbo.CalendarSchedulers", "Color", c => c.String(maxLength: 32));
            // Has no WHERE clause, so every scheduler present at migration time gets the same
            // color, sharing switched on, both edit permissions granted and the all-operators
            // share type. The enum member is cast to its integer and concatenated into the
            // statement, so the stored number follows the enum's definition when the migration
            // runs.
            Sql("UPDATE dbo.CalendarSchedulers SET Color = '#5184dd', Share = 1,OthersCanAddNewEvent = 1,OthersCanEditAllEvents = 1, ShareType = " + ((int)Requestor.Domain.Model.Enumerations.CalendarSchedulerShareTypeEnum.AllOperators).ToString());
            // Narrows the creator key to the same non-unicode 184-character form used by the new
            // user key columns; SQL Server rejects the change if any stored value is longer.
            AlterColumn("dbo.CalendarSchedulerEvents", "CreatorProviderKey", c => c.String(maxLength: 184, unicode: false));
            // Keys are re-added on the renamed tables with their column order reversed from the
            // layout Down restores; for example, CustomerFolders becomes keyed on Customer_Id then
            // Folder_Id.
            AddPrimaryKey("dbo.CustomerFolders", new[] { "Customer_Id", "Folder_Id" });
            AddPrimaryKey("dbo.FolderOperatorGroups", new[] { "Folder_Id", "OperatorGroup_Id" });
            AddPrimaryKey("dbo.InternalGroupInternalNotifications", new[] { "InternalGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.InternalNotificationOperatorGroups", new[] { "InternalNotification_Id", "OperatorGroup_Id" });
            // Indexes the new type column before its foreign key is added, and indexes both
            // UniqueId columns.
            CreateIndex("dbo.CalendarSchedulerEvents", "UserUnavailabilityTypeId");
            CreateIndex("dbo.CalendarSchedulerEvents", "UniqueId");
            CreateIndex("dbo.CalendarSchedulers", "UniqueId");
            // With no cascade, a user unavailability type that an event still references cannot be
            // deleted. The type ids copied below come from a table whose own foreign key pointed
            // at the same types, so they satisfy this constraint.
            AddForeignKey("dbo.CalendarSchedulerEvents", "UserUnavailabilityTypeId", "dbo.UserUnavailabilityTypes", "Id", cascadeDelete: false);
            // Gives every existing event, classic or not, an identifier built from a lowercase
            // GUID plus a fixed suffix; NEWID is evaluated per row, so each row gets a different
            // value.
            Sql("UPDATE dbo.CalendarSchedulerEvents SET UniqueId = LOWER(CAST(NEWID() AS varchar(36))) + '@calendar.example'");
            // Copies the unavailability fields onto the event with the same Id and switches its
            // discriminator; the inner join leaves events without a matching row as classic. This
            // must follow the AddColumn calls and precede the DropTable below, otherwise either
            // the target columns or the source rows would be missing.
            Sql(@"
                UPDATE CalendarSchedulerEvents 
                 SET 
	                  CalendarSchedulerEvents.[RepresentationType] = cseu.[RepresentationType],
	                  CalendarSchedulerEvents.[UserProviderKey] = cseu.[UserProviderKey],
	                  CalendarSchedulerEvents.[UserFullName] = cseu.[UserFullName],
                      CalendarSchedulerEvents.[RepresentationUserProviderKey] = cseu.[RepresentationUserProviderKey],
                      CalendarSchedulerEvents.[UserUnavailabilityTypeId] = cseu.[UserUnavailabilityTypeId],
	                  CalendarSchedulerEvents.[Discriminator] = 'CalendarSchedulerEventUnavailability'
                 FROM CalendarSchedulerEvents cse INNER JOIN CalendarSchedulerEventUnavailabilities cseu ON cse.Id = cseu.Id
            ");
            // Dropped only after its rows have been merged and its foreign keys and indexes
            // removed above.
            DropTable("dbo.CalendarSchedulerEventUnavailabilities");
        }
        
        /// <summary>
        /// Reverses Up by first removing constraints and indexes, then columns and tables, then
        /// restoring the old keys, indexes, foreign keys and names.
        /// </summary>
        public override void Down()
        {
            // Recreated first with Id as its primary key, while its indexes and foreign keys are
            // added only at the end; in this layout UserUnavailabilityTypeId is non-nullable and
            // the string columns are unbounded.
            CreateTable(
                "dbo.CalendarSchedulerEventUnavailabilities",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        UserProviderKey = c.String(),
                        UserFullName = c.String(),
                        RepresentationType = c.Int(),
                        RepresentationUserProviderKey = c.String(),
                        UserUnavailabilityTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Foreign keys and indexes go before the columns and tables they cover, since SQL
            // Server will not drop a column that an index or constraint still uses, or a table
            // that a foreign key still references.
            DropForeignKey("dbo.CalendarSchedulerEvents", "UserUnavailabilityTypeId", "dbo.UserUnavailabilityTypes");
            DropForeignKey("dbo.CalendarSchedulerSelections", "CalendarId", "dbo.CalendarSchedulers");
            DropForeignKey("dbo.CalendarSchedulerEventClassicTickets", "Ticket_Id", "dbo.Tickets");
            DropForeignKey("dbo.CalendarSchedulerEventClassicTickets", "CalendarSchedulerEventClassic_Id", "dbo.CalendarSchedulerEvents");
            DropForeignKey("dbo.OperatorGroupCalendarSchedulers", "CalendarScheduler_Id", "dbo.CalendarSchedulers");
            DropForeignKey("dbo.OperatorGroupCalendarSchedulers", "OperatorGroup_Id", "dbo.OperatorGroups");
            DropForeignKey("dbo.CalendarSchedulerEventReminders", "CalendarSchedulerEventId", "dbo.CalendarSchedulerEvents");
            DropForeignKey("dbo.CalendarSchedulerUsers", "CalendarSchedulerId", "dbo.CalendarSchedulers");
            DropIndex("dbo.CalendarSchedulerEventClassicTickets", new[] { "Ticket_Id" });
            DropIndex("dbo.CalendarSchedulerEventClassicTickets", new[] { "CalendarSchedulerEventClassic_Id" });
            DropIndex("dbo.OperatorGroupCalendarSchedulers", new[] { "CalendarScheduler_Id" });
            DropIndex("dbo.OperatorGroupCalendarSchedulers", new[] { "OperatorGroup_Id" });
            DropIndex("dbo.CalendarSchedulerSelections", new[] { "CalendarId" });
            DropIndex("dbo.CalendarSchedulerEventReminders", new[] { "CalendarSchedulerEventId" });
            DropIndex("dbo.CalendarSchedulerUsers", new[] { "CalendarSchedulerId" });
            DropIndex("dbo.CalendarSchedulers", new[] { "UniqueId" });
            DropIndex("dbo.CalendarSchedulerEvents", new[] { "UniqueId" });
            DropIndex("dbo.CalendarSchedulerEvents", new[] { "UserUnavailabilityTypeId" });
            // Keys on the renamed link tables are dropped here and re-added after the new tables
            // are gone, with their earlier column order.
            DropPrimaryKey("dbo.InternalNotificationOperatorGroups");
            DropPrimaryKey("dbo.InternalGroupInternalNotifications");
            DropPrimaryKey("dbo.FolderOperatorGroups");
            DropPrimaryKey("dbo.CustomerFolders");
            // Widens the creator key back to an unbounded unicode string, which holds every value
            // stored under the narrower type.
            AlterColumn("dbo.CalendarSchedulerEvents", "CreatorProviderKey", c => c.String());
            // Scheduler columns, then event columns, are dropped in reverse order of their
            // addition in Up.
            DropColumn("dbo.CalendarSchedulers", "Color");
            DropColumn("dbo.CalendarSchedulers", "OthersCanEditAllEvents");
            DropColumn("dbo.CalendarSchedulers", "OthersCanAddNewEvent");
            DropColumn("dbo.CalendarSchedulers", "ShareType");
            DropColumn("dbo.CalendarSchedulers", "UniqueId");
            DropColumn("dbo.CalendarSchedulers", "EnableOnlineExport");
            DropColumn("dbo.CalendarSchedulers", "Share");
            DropColumn("dbo.CalendarSchedulers", "UserProviderKey");
            DropColumn("dbo.CalendarSchedulers", "Description");
            DropColumn("dbo.CalendarSchedulerEvents", "Discriminator");
            DropColumn("dbo.CalendarSchedulerEvents", "UserFullName");
            DropColumn("dbo.CalendarSchedulerEvents", "UserProviderKey");
            DropColumn("dbo.CalendarSchedulerEvents", "RepresentationUserProviderKey");
            DropColumn("dbo.CalendarSchedulerEvents", "RepresentationType");
            DropColumn("dbo.CalendarSchedulerEvents", "Location");
            DropColumn("dbo.CalendarSchedulerEvents", "UniqueId");
            DropColumn("dbo.CalendarSchedulerEvents", "UserUnavailabilityTypeId");
            DropColumn("dbo.CalendarSchedulerEvents", "SendReminderForEveryone");
            // The new tables are dropped only after their foreign keys and indexes have been
            // removed above.
            DropTable("dbo.CalendarSchedulerEventClassicTickets");
            DropTable("dbo.OperatorGroupCalendarSchedulers");
            DropTable("dbo.CalendarSchedulerSelections");
            DropTable("dbo.CalendarSchedulerCreatedForUsers");
            DropTable("dbo.CalendarSchedulerEventReminders");
            DropTable("dbo.CalendarSchedulerUsers");
            // Key columns return to the order that Up reversed; for example, OperatorGroup_Id now
            // comes before InternalNotification_Id.
            AddPrimaryKey("dbo.InternalNotificationOperatorGroups", new[] { "OperatorGroup_Id", "InternalNotification_Id" });
            AddPrimaryKey("dbo.InternalGroupInternalNotifications", new[] { "InternalNotification_Id", "InternalGroup_Id" });
            AddPrimaryKey("dbo.FolderOperatorGroups", new[] { "OperatorGroup_Id", "Folder_Id" });
            AddPrimaryKey("dbo.CustomerFolders", new[] { "Folder_Id", "Customer_Id" });
            // The old unavailability table gets its indexes and both foreign keys back. Unlike the
            // key Up put on the events table, the type key here cascades deletes, and the Id key
            // ties each row to one event.
            CreateIndex("dbo.CalendarSchedulerEventUnavailabilities", "UserUnavailabilityTypeId");
            CreateIndex("dbo.CalendarSchedulerEventUnavailabilities", "Id");
            AddForeignKey("dbo.CalendarSchedulerEventUnavailabilities", "UserUnavailabilityTypeId", "dbo.UserUnavailabilityTypes", "Id", cascadeDelete: true);
            AddForeignKey("dbo.CalendarSchedulerEventUnavailabilities", "Id", "dbo.CalendarSchedulerEvents", "Id");
            // Renames come last because the key steps above address these tables by the names Up
            // gave them.
            RenameTable("dbo.InternalNotificationOperatorGroups", "OperatorGroupInternalNotifications");
            RenameTable("dbo.InternalGroupInternalNotifications", "InternalNotificationInternalGroups");
            RenameTable("dbo.FolderOperatorGroups", "OperatorGroupFolders");
            RenameTable("dbo.CustomerFolders", "FolderCustomers");
        }
    }
}
