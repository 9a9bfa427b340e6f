/*
 * Adds single-column, non-unique nonclustered indexes to many tables on rollforward and removes
 * them on rollback. The indexed columns include TicketId, ServiceId, CustomerId, CustomFieldId and
 * ApplicationId. Up sends raw T-SQL through Sql, so each CREATE INDEX is skipped when an index of
 * that name already exists on that table, which lets the migration run against databases whose
 * existing indexes differ. Down mostly uses DropIndex, so the names it derives from its column
 * arrays must match the names Up wrote out by hand. The Designer half of the partial class
 * supplies the migration Id and the stored model snapshot that EF compares against.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class IndexesCorrection : DbMigration
    {
        /// <summary>
        /// Sql queues each statement, and they run in the order written when the migration is
        /// applied. No statement depends on another, but one that fails raises an error that ends
        /// the migration, so the statements after it do not run.
        /// </summary>
        public override void Up()
        {
            // The guard matches on both name and object_id because SQL Server index names only
            // have to be unique within a table. IX_AutomationId is created here on
            // AutomationActions and on the next line on AutomationConditions; a check on the name
            // alone would find the first and skip the second.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_AutomationId' AND object_id = OBJECT_ID('AutomationActions')) begin CREATE INDEX[IX_AutomationId] ON[dbo].[AutomationActions]([AutomationId]); end");
            // If the table does not exist, OBJECT_ID yields NULL and the equality never matches.
            // NOT EXISTS is then true and CREATE INDEX fails on the missing table, so every table
            // named here must exist before this migration runs.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_AutomationId' AND object_id = OBJECT_ID('AutomationConditions') ) begin CREATE INDEX[IX_AutomationId] ON[dbo].[AutomationConditions]([AutomationId]); end");
            // AutomationRuns gets two separate indexes, here and on the next line. A query that
            // filters only on AutomationId can seek the second one, which a composite index led by
            // TicketId would not allow.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('AutomationRuns') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[AutomationRuns]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_AutomationId' AND object_id = OBJECT_ID('AutomationRuns') ) begin CREATE INDEX[IX_AutomationId] ON[dbo].[AutomationRuns]([AutomationId]); end");
            // Tickets receives four single-column indexes, each behind its own guard, so a
            // database gets only the ones it lacks. For example, with IX_ServiceId already on
            // Tickets, only IX_ParentId, IX_ServiceMailboxId and IX_CustomerId are created.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ParentId' AND object_id = OBJECT_ID('Tickets') ) begin CREATE INDEX[IX_ParentId] ON[dbo].[Tickets]([ParentId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('Tickets') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[Tickets]([ServiceId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceMailboxId' AND object_id = OBJECT_ID('Tickets') ) begin CREATE INDEX[IX_ServiceMailboxId] ON[dbo].[Tickets]([ServiceMailboxId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomerId' AND object_id = OBJECT_ID('Tickets') ) begin CREATE INDEX[IX_CustomerId] ON[dbo].[Tickets]([CustomerId]); end");
            // The name IX_CustomerId is reused on several tables: Tickets above, and
            // CustomerEmailDomains, ServiceMailboxes and CustomerUsers here and below. This is
            // valid because both the guard and SQL Server scope the name to the table given.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomerId' AND object_id = OBJECT_ID('CustomerEmailDomains') ) begin CREATE INDEX[IX_CustomerId] ON[dbo].[CustomerEmailDomains]([CustomerId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ParentId' AND object_id = OBJECT_ID('Services') ) begin CREATE INDEX[IX_ParentId] ON[dbo].[Services]([ParentId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormId' AND object_id = OBJECT_ID('CustomFormFields') ) begin CREATE INDEX[IX_CustomFormId] ON[dbo].[CustomFormFields]([CustomFormId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('CustomFormFieldItems') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[CustomFormFieldItems]([CustomFormFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('ServiceDeputyManagers') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[ServiceDeputyManagers]([ServiceId]); end");
            // ServiceDeputyManagers, ServiceUsers, ServiceOperators, ServiceMailboxes and
            // ServiceOperatorGroups each get their own IX_ServiceId. The name is the same on all
            // of them, so the table in OBJECT_ID and in ON must always name the same table.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('ServiceUsers') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[ServiceUsers]([ServiceId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_InternalGroupId' AND object_id = OBJECT_ID('InternalGroupUsers') ) begin CREATE INDEX[IX_InternalGroupId] ON[dbo].[InternalGroupUsers]([InternalGroupId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('ServiceOperators') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[ServiceOperators]([ServiceId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('ServiceMailboxes') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[ServiceMailboxes]([ServiceId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomerId' AND object_id = OBJECT_ID('ServiceMailboxes') ) begin CREATE INDEX[IX_CustomerId] ON[dbo].[ServiceMailboxes]([CustomerId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceId' AND object_id = OBJECT_ID('ServiceOperatorGroups') ) begin CREATE INDEX[IX_ServiceId] ON[dbo].[ServiceOperatorGroups]([ServiceId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_OperatorGroupId' AND object_id = OBJECT_ID('ServiceOperatorGroups') ) begin CREATE INDEX[IX_OperatorGroupId] ON[dbo].[ServiceOperatorGroups]([OperatorGroupId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_OperatorGroupId' AND object_id = OBJECT_ID('OperatorGroupUsers') ) begin CREATE INDEX[IX_OperatorGroupId] ON[dbo].[OperatorGroupUsers]([OperatorGroupId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ViewId' AND object_id = OBJECT_ID('ViewRules') ) begin CREATE INDEX[IX_ViewId] ON[dbo].[ViewRules]([ViewId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('ViewRules') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[ViewRules]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('ViewRules') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[ViewRules]([CustomFormFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('CustomFieldItems') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[CustomFieldItems]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomerId' AND object_id = OBJECT_ID('CustomerUsers') ) begin CREATE INDEX[IX_CustomerId] ON[dbo].[CustomerUsers]([CustomerId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('CustomFieldsInTickets') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[CustomFieldsInTickets]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('CustomFieldsInTickets') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[CustomFieldsInTickets]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_SelectedCustomFieldItemId' AND object_id = OBJECT_ID('CustomFieldsInTickets') ) begin CREATE INDEX[IX_SelectedCustomFieldItemId] ON[dbo].[CustomFieldsInTickets]([SelectedCustomFieldItemId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('CustomFormFieldsInTickets') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[CustomFormFieldsInTickets]([CustomFormFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('CustomFormFieldsInTickets') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[CustomFormFieldsInTickets]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_SelectedCustomFormFieldItemId' AND object_id = OBJECT_ID('[CustomFormFieldsInTickets]') ) begin CREATE INDEX[IX_SelectedCustomFormFieldItemId] ON[dbo].[CustomFormFieldsInTickets]([SelectedCustomFormFieldItemId]); end");
            // IX_TicketId is created on several tables, such as AutomationRuns,
            // CustomFieldsInTickets, Tasks and TicketInvitations. Each guard checks only its own
            // table, so having IX_TicketId on one table does not skip its creation on another.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('Tasks') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[Tasks]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TaskId' AND object_id = OBJECT_ID('TaskTrackTimeRecords') ) begin CREATE INDEX[IX_TaskId] ON[dbo].[TaskTrackTimeRecords]([TaskId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketInvitations') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[TicketInvitations]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketMessages') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[TicketMessages]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketUserMessageId' AND object_id = OBJECT_ID('TicketUserMessageAttachments') ) begin CREATE INDEX[IX_TicketUserMessageId] ON[dbo].[TicketUserMessageAttachments]([TicketUserMessageId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_Id' AND object_id = OBJECT_ID('TicketUserMessageReads') ) begin CREATE INDEX[IX_Id] ON[dbo].[TicketUserMessageReads]([Id]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TrackTimeRecords') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[TrackTimeRecords]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CalendarId' AND object_id = OBJECT_ID('CalendarWeekDays') ) begin CREATE INDEX[IX_CalendarId] ON[dbo].[CalendarWeekDays]([CalendarId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('CustomColumns') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[CustomColumns]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('CustomColumns') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[CustomColumns]([CustomFormFieldId]); end");
            // The index name differs from the column here: IX_NotificationResource covers
            // NotificationResourceValue. Both this guard and the matching drop in Down look the
            // index up by that name, so changing the name in only one place would make Down target
            // an index that does not exist.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_NotificationResource' AND object_id = OBJECT_ID('EmailNotificationLanguages') ) begin CREATE INDEX[IX_NotificationResource] ON[dbo].[EmailNotificationLanguages]([NotificationResourceValue]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_EmailQueueLogId' AND object_id = OBJECT_ID('EmailQueue') ) begin CREATE INDEX[IX_EmailQueueLogId] ON[dbo].[EmailQueue]([EmailQueueLogId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ParentId' AND object_id = OBJECT_ID('KbCategories') ) begin CREATE INDEX[IX_ParentId] ON[dbo].[KbCategories]([ParentId]); end");
            // Memberships, Users and Roles each get an IX_ApplicationId, and Memberships also gets
            // an IX_UserId. Each pair of name and table is checked and created on its own.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_UserId' AND object_id = OBJECT_ID('Memberships') ) begin CREATE INDEX[IX_UserId] ON[dbo].[Memberships]([UserId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ApplicationId' AND object_id = OBJECT_ID('Memberships') ) begin CREATE INDEX[IX_ApplicationId] ON[dbo].[Memberships]([ApplicationId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ApplicationId' AND object_id = OBJECT_ID('Users') ) begin CREATE INDEX[IX_ApplicationId] ON[dbo].[Users]([ApplicationId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('Notifications') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[Notifications]([TicketId]); end");
            // ReportColumns and ReportConditions get the same three indexes, on ReportId,
            // CustomFieldId and CustomFormFieldId. ViewRules uses the same shape with ViewId in
            // place of ReportId.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ReportId' AND object_id = OBJECT_ID('ReportColumns') ) begin CREATE INDEX[IX_ReportId] ON[dbo].[ReportColumns]([ReportId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('ReportColumns') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[ReportColumns]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('ReportColumns') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[ReportColumns]([CustomFormFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ReportId' AND object_id = OBJECT_ID('ReportConditions') ) begin CREATE INDEX[IX_ReportId] ON[dbo].[ReportConditions]([ReportId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFieldId' AND object_id = OBJECT_ID('ReportConditions') ) begin CREATE INDEX[IX_CustomFieldId] ON[dbo].[ReportConditions]([CustomFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_CustomFormFieldId' AND object_id = OBJECT_ID('ReportConditions') ) begin CREATE INDEX[IX_CustomFormFieldId] ON[dbo].[ReportConditions]([CustomFormFieldId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ApplicationId' AND object_id = OBJECT_ID('Roles') ) begin CREATE INDEX[IX_ApplicationId] ON[dbo].[Roles]([ApplicationId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_ServiceMailboxId' AND object_id = OBJECT_ID('ServiceMailboxEvents') ) begin CREATE INDEX[IX_ServiceMailboxId] ON[dbo].[ServiceMailboxEvents]([ServiceMailboxId]); end");
            // TicketRelatedTickets has two ticket columns, so each gets its own index. Lookups by
            // TicketIdFrom can use this one, and lookups by TicketIdTo can use the next.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketIdFrom' AND object_id = OBJECT_ID('TicketRelatedTickets') ) begin CREATE INDEX[IX_TicketIdFrom] ON[dbo].[TicketRelatedTickets]([TicketIdFrom]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketIdTo' AND object_id = OBJECT_ID('TicketRelatedTickets') ) begin CREATE INDEX[IX_TicketIdTo] ON[dbo].[TicketRelatedTickets]([TicketIdTo]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketUserMessageDrafts') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[TicketUserMessageDrafts]([TicketId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_UserProviderKey' AND object_id = OBJECT_ID('UserEmailNotifications') ) begin CREATE INDEX[IX_UserProviderKey] ON[dbo].[UserEmailNotifications]([UserProviderKey]); end");
            // Both columns of UsersInRoles are indexed separately, so finding the roles of a user
            // and finding the users in a role can each seek an index.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_UserId' AND object_id = OBJECT_ID('UsersInRoles') ) begin CREATE INDEX[IX_UserId] ON[dbo].[UsersInRoles]([UserId]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_RoleId' AND object_id = OBJECT_ID('UsersInRoles') ) begin CREATE INDEX[IX_RoleId] ON[dbo].[UsersInRoles]([RoleId]); end");
            // These column names contain an underscore, and the index names keep it: IX_Service_Id
            // and IX_Customer_Id. That is exactly what DropIndex in Down derives from
            // {"Service_Id"} and {"Customer_Id"}, so creation and removal stay in step.
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_Service_Id' AND object_id = OBJECT_ID('ServiceCustomers') ) begin CREATE INDEX[IX_Service_Id] ON[dbo].[ServiceCustomers]([Service_Id]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_Customer_Id' AND object_id = OBJECT_ID('ServiceCustomers') ) begin CREATE INDEX[IX_Customer_Id] ON[dbo].[ServiceCustomers]([Customer_Id]); end");
            Sql("IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketMessages') ) begin CREATE INDEX[IX_TicketId] ON[dbo].[TicketMessages]([Id]); end");
        }
        
        /// <summary>
        /// DropIndex with a column array names the index "IX_" plus the columns joined by "_", so {
        /// "RoleId" } drops IX_RoleId. These drops, apart from IX_TicketId on TicketMessages, carry
        /// no existence check. Each index must exist
        /// when Down runs, or SQL Server raises an error and the rollback stops. Indexes that
        /// existed before Up, and were skipped by its guard, are dropped here too. The order is the
        /// reverse of Up, but no drop depends on another.
        /// </summary>
        public override void Down()
        {
            // This drop uses raw T-SQL with IF EXISTS, the same shape as the guards in Up, so an
            // absent IX_TicketId on TicketMessages is passed over instead of raising an error.
            Sql("IF EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketMessages') ) begin DROP INDEX[IX_TicketId] ON[dbo].[TicketMessages]; end");
            // The derived name for {"Customer_Id"} is IX_Customer_Id, which equals the name Up
            // wrote out explicitly. An array that did not reproduce Up's name would target an
            // index that does not exist.
            DropIndex("dbo.ServiceCustomers", new[] { "Customer_Id" });
            DropIndex("dbo.ServiceCustomers", new[] { "Service_Id" });
            DropIndex("dbo.UsersInRoles", new[] { "RoleId" });
            DropIndex("dbo.UsersInRoles", new[] { "UserId" });
            DropIndex("dbo.UserEmailNotifications", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketUserMessageDrafts", new[] { "TicketId" });
            DropIndex("dbo.TicketRelatedTickets", new[] { "TicketIdTo" });
            DropIndex("dbo.TicketRelatedTickets", new[] { "TicketIdFrom" });
            DropIndex("dbo.ServiceMailboxEvents", new[] { "ServiceMailboxId" });
            DropIndex("dbo.Roles", new[] { "ApplicationId" });
            DropIndex("dbo.ReportConditions", new[] { "CustomFormFieldId" });
            DropIndex("dbo.ReportConditions", new[] { "CustomFieldId" });
            DropIndex("dbo.ReportConditions", new[] { "ReportId" });
            DropIndex("dbo.ReportColumns", new[] { "CustomFormFieldId" });
            DropIndex("dbo.ReportColumns", new[] { "CustomFieldId" });
            DropIndex("dbo.ReportColumns", new[] { "ReportId" });
            DropIndex("dbo.Notifications", new[] { "TicketId" });
            DropIndex("dbo.Users", new[] { "ApplicationId" });
            DropIndex("dbo.Memberships", new[] { "ApplicationId" });
            DropIndex("dbo.Memberships", new[] { "UserId" });
            DropIndex("dbo.KbCategories", new[] { "ParentId" });
            DropIndex("dbo.EmailQueue", new[] { "EmailQueueLogId" });
            // The array holds "NotificationResource" rather than the column name
            // NotificationResourceValue, because the derived name IX_NotificationResource must
            // equal the name Up created. Here the array only feeds the index name.
            DropIndex("dbo.EmailNotificationLanguages", new[] { "NotificationResource" });
            DropIndex("dbo.CustomColumns", new[] { "CustomFormFieldId" });
            DropIndex("dbo.CustomColumns", new[] { "CustomFieldId" });
            DropIndex("dbo.CalendarWeekDays", new[] { "CalendarId" });
            DropIndex("dbo.TrackTimeRecords", new[] { "TicketId" });
            // The array {"Id"} yields IX_Id, the name Up gave the index on
            // TicketUserMessageReads.Id.
            DropIndex("dbo.TicketUserMessageReads", new[] { "Id" });
            DropIndex("dbo.TicketUserMessageAttachments", new[] { "TicketUserMessageId" });
            Sql("IF EXISTS (SELECT * FROM sys.indexes WHERE name = 'IX_TicketId' AND object_id = OBJECT_ID('TicketMessages') ) begin DROP INDEX[IX_TicketId] ON[dbo].[TicketMessages]; end");
            // Only the IX_TicketId on TicketInvitations is dropped here. The same name on other
            // tables is removed by their own lines, because DropIndex identifies an index by its
            // table plus its name.
            DropIndex("dbo.TicketInvitations", new[] { "TicketId" });
            DropIndex("dbo.TaskTrackTimeRecords", new[] { "TaskId" });
            DropIndex("dbo.Tasks", new[] { "TicketId" });
            // CustomFormFieldsInTickets has three indexes, removed one call at a time. If one of
            // them is missing, the rollback stops at that line and the indexes handled below it
            // stay in place.
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "SelectedCustomFormFieldItemId" });
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "TicketId" });
            DropIndex("dbo.CustomFormFieldsInTickets", new[] { "CustomFormFieldId" });
            DropIndex("dbo.CustomFieldsInTickets", new[] { "SelectedCustomFieldItemId" });
            DropIndex("dbo.CustomFieldsInTickets", new[] { "TicketId" });
            DropIndex("dbo.CustomFieldsInTickets", new[] { "CustomFieldId" });
            DropIndex("dbo.CustomerUsers", new[] { "CustomerId" });
            DropIndex("dbo.CustomFieldItems", new[] { "CustomFieldId" });
            DropIndex("dbo.ViewRules", new[] { "CustomFormFieldId" });
            DropIndex("dbo.ViewRules", new[] { "CustomFieldId" });
            DropIndex("dbo.ViewRules", new[] { "ViewId" });
            DropIndex("dbo.OperatorGroupUsers", new[] { "OperatorGroupId" });
            // ServiceOperatorGroups keeps both of its indexes until these two lines, and each drop
            // leaves the other index on the table untouched.
            DropIndex("dbo.ServiceOperatorGroups", new[] { "OperatorGroupId" });
            DropIndex("dbo.ServiceOperatorGroups", new[] { "ServiceId" });
            DropIndex("dbo.ServiceMailboxes", new[] { "CustomerId" });
            DropIndex("dbo.ServiceMailboxes", new[] { "ServiceId" });
            DropIndex("dbo.ServiceOperators", new[] { "ServiceId" });
            DropIndex("dbo.InternalGroupUsers", new[] { "InternalGroupId" });
            DropIndex("dbo.ServiceUsers", new[] { "ServiceId" });
            DropIndex("dbo.ServiceDeputyManagers", new[] { "ServiceId" });
            DropIndex("dbo.CustomFormFieldItems", new[] { "CustomFormFieldId" });
            DropIndex("dbo.CustomFormFields", new[] { "CustomFormId" });
            DropIndex("dbo.Services", new[] { "ParentId" });
            DropIndex("dbo.CustomerEmailDomains", new[] { "CustomerId" });
            // Each call names one table and one derived index name, so any other index on Tickets
            // that is not listed here is not affected.
            DropIndex("dbo.Tickets", new[] { "CustomerId" });
            DropIndex("dbo.Tickets", new[] { "ServiceMailboxId" });
            DropIndex("dbo.Tickets", new[] { "ServiceId" });
            DropIndex("dbo.Tickets", new[] { "ParentId" });
            DropIndex("dbo.AutomationRuns", new[] { "AutomationId" });
            DropIndex("dbo.AutomationRuns", new[] { "TicketId" });
            DropIndex("dbo.AutomationConditions", new[] { "AutomationId" });
            // AutomationActions and AutomationConditions both have an index named IX_AutomationId.
            // The table argument decides which one is dropped, so this line and the one above
            // remove different indexes.
            DropIndex("dbo.AutomationActions", new[] { "AutomationId" });
        }
    }
}
