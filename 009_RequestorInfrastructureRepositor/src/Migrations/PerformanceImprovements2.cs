/*
 * Narrows every user key column the migration touches from a 256-character Unicode string to a
 * 184-character non-Unicode string, in Up, and widens it back, in Down. SQL Server will not alter
 * a column while a primary key, index, foreign key or default constraint depends on it, so each
 * direction drops those dependants first, alters the columns and then rebuilds the keys, indexes
 * and foreign key in dependency order. DropDefaultConstraint builds a T-SQL batch that finds a
 * default constraint by table and column at run time and drops it. It hands that batch to drl,
 * which queues it through Sql so it runs in sequence with the other migration operations.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PerformanceImprovements2 : DbMigration
    {
        /// <summary>
        /// Order matters: every dependant object is removed before any AlterColumn and recreated
        /// only after all of them, because EF runs the queued operations in the order they are
        /// added.
        /// </summary>
        public override void Up()
        {
            // Services.ChangeManager carries a default constraint whose name is not known here, so
            // it is looked up and dropped by generated SQL before the AlterColumn on it further
            // down.
            DropDefaultConstraint("dbo.Services", "ChangeManager", drl);

            // These indexes cover InvitedUserProviderKey and ToUserProviderKey, which are altered
            // below, so they have to go first.
            DropIndex("dbo.TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            DropIndex("dbo.TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey");
            DropIndex("Notifications", "IX_Notifications_ToUserProviderKey");
            // The foreign key is dropped before its index and before the UserDetails primary key
            // it references, since SQL Server refuses to drop a key that a foreign key still
            // points at.
            DropForeignKey("dbo.UserEmailNotifications", "UserProviderKey", "dbo.UserDetails");
            DropIndex("dbo.UserEmailNotifications", new[] { "UserProviderKey" });
            // Each of these primary keys includes a UserProviderKey column, and a key column
            // cannot be altered while the key exists.
            DropPrimaryKey("dbo.ServiceDeputyManagers");
            DropPrimaryKey("dbo.ServiceEndUsers");
            DropPrimaryKey("dbo.InternalGroupUsers");
            DropPrimaryKey("dbo.ServiceOperators");
            DropPrimaryKey("dbo.OperatorGroupUsers");
            DropPrimaryKey("dbo.CustomerUsers");
            DropPrimaryKey("dbo.TicketUserMessageReads");
            DropPrimaryKey("dbo.TicketFilters");
            DropPrimaryKey("dbo.TicketUserMessageDrafts");
            DropPrimaryKey("dbo.UserDetails");
            DropPrimaryKey("dbo.UserEmailNotifications");
            // unicode: false maps to varchar, one byte per character, so a 184-character key needs
            // at most 184 bytes instead of the 512 bytes nvarchar(256) allows. Columns without
            // nullable: false, as here, stay nullable.
            AlterColumn("dbo.Automations", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.Services", "ServiceRequestManager", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Services", "IncidentManager", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Services", "ProblemManager", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Services", "ChangeManager", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.ServiceDeputyManagers", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.ServiceEndUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.InternalGroupUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.ServiceOperators", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.OperatorGroupUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Views", "UserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.CustomerUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Tasks", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Tasks", "AssignedTo", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketInvitations", "InitiatorUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketInvitations", "InvitedUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketUserMessages", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketUserMessageReads", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TrackTimeRecords", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.KbArticles", "AuthorUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.KbArticles", "LastUpdatedUserProviderKey", c => c.String(maxLength: 184, unicode: false));
            AlterColumn("dbo.Notifications", "ToUserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.Reports", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketFilters", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketRelatedTickets", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.TicketUserMessageDrafts", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.UserDetails", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            AlterColumn("dbo.UserEmailNotifications", "UserProviderKey", c => c.String(nullable: false, maxLength: 184, unicode: false));
            // Primary keys are rebuilt with the same column lists they had before, now over the
            // narrowed columns. Rows whose keys collide after narrowing would make these fail.
            AddPrimaryKey("dbo.ServiceDeputyManagers", new[] { "UserProviderKey", "ServiceId", "TicketType" });
            AddPrimaryKey("dbo.ServiceEndUsers", new[] { "UserProviderKey", "ServiceId" });
            AddPrimaryKey("dbo.InternalGroupUsers", new[] { "UserProviderKey", "InternalGroupId" });
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketTypeValue", "SupportLine" });
            AddPrimaryKey("dbo.OperatorGroupUsers", new[] { "UserProviderKey", "OperatorGroupId" });
            AddPrimaryKey("dbo.CustomerUsers", "UserProviderKey");
            AddPrimaryKey("dbo.TicketUserMessageReads", new[] { "Id", "UserProviderKey" });
            AddPrimaryKey("dbo.TicketFilters", new[] { "UserProviderKey", "TicketFilterType" });
            AddPrimaryKey("dbo.TicketUserMessageDrafts", new[] { "UserProviderKey", "TicketId" });
            AddPrimaryKey("dbo.UserDetails", "UserProviderKey");
            AddPrimaryKey("dbo.UserEmailNotifications", new[] { "UserProviderKey", "NotificationResourceValue" });
            // The index and foreign key come back only after the UserDetails primary key exists
            // again, because the foreign key must reference a key.
            CreateIndex("dbo.UserEmailNotifications", "UserProviderKey");
            AddForeignKey("dbo.UserEmailNotifications", "UserProviderKey", "dbo.UserDetails", "UserProviderKey", cascadeDelete: true);
            // Recreates the indexes dropped at the start of Up so lookups by invited user and
            // ticket, and by notification recipient, keep their index.
            CreateIndex("dbo.TicketInvitations", new[] { "InvitedUserProviderKey", "TicketId" }, name: "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            CreateIndex("Notifications", "ToUserProviderKey", name: "IX_Notifications_ToUserProviderKey");
        }
        
        /// <summary>
        /// Undoes Up in mirror order. Indexes and the foreign key go first, then the primary keys,
        /// then the columns are widened, then everything is rebuilt.
        /// </summary>
        public override void Down()
        {
            // The index on InvitedUserProviderKey alone is not dropped here because Up leaves it
            // absent. It is created at the end of Down.
            DropIndex("dbo.TicketInvitations", "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            DropIndex("Notifications", "IX_Notifications_ToUserProviderKey");
            DropForeignKey("dbo.UserEmailNotifications", "UserProviderKey", "dbo.UserDetails");
            DropIndex("dbo.UserEmailNotifications", new[] { "UserProviderKey" });
            DropPrimaryKey("dbo.UserEmailNotifications");
            DropPrimaryKey("dbo.UserDetails");
            DropPrimaryKey("dbo.TicketUserMessageDrafts");
            DropPrimaryKey("dbo.TicketFilters");
            DropPrimaryKey("dbo.TicketUserMessageReads");
            DropPrimaryKey("dbo.CustomerUsers");
            DropPrimaryKey("dbo.OperatorGroupUsers");
            DropPrimaryKey("dbo.ServiceOperators");
            DropPrimaryKey("dbo.InternalGroupUsers");
            DropPrimaryKey("dbo.ServiceEndUsers");
            DropPrimaryKey("dbo.ServiceDeputyManagers");
            // Without unicode: false the columns return to nvarchar(256), so no stored 184-byte
            // value can be cut off by this widening.
            AlterColumn("dbo.UserEmailNotifications", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.UserDetails", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketUserMessageDrafts", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketRelatedTickets", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketFilters", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Reports", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Notifications", "ToUserProviderKey", c => c.String(nullable: false, maxLength: 256));
            // String() without a length maps to nvarchar(max) for the two KbArticles columns.
            AlterColumn("dbo.KbArticles", "LastUpdatedUserProviderKey", c => c.String());
            AlterColumn("dbo.KbArticles", "AuthorUserProviderKey", c => c.String());
            AlterColumn("dbo.TrackTimeRecords", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketUserMessageReads", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketUserMessages", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.TicketInvitations", "InvitedUserProviderKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.TicketInvitations", "InitiatorUserProviderKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tasks", "AssignedTo", c => c.String(maxLength: 256));
            AlterColumn("dbo.Tasks", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.CustomerUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Views", "UserProviderKey", c => c.String(maxLength: 256));
            AlterColumn("dbo.OperatorGroupUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.ServiceOperators", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.InternalGroupUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.ServiceEndUsers", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.ServiceDeputyManagers", "UserProviderKey", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Services", "ChangeManager", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Services", "ProblemManager", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Services", "IncidentManager", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Services", "ServiceRequestManager", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Automations", "UserProviderKey", c => c.String(maxLength: 256));
            // Same key definitions as in Up, rebuilt over the widened columns.
            AddPrimaryKey("dbo.UserEmailNotifications", new[] { "UserProviderKey", "NotificationResourceValue" });
            AddPrimaryKey("dbo.UserDetails", "UserProviderKey");
            AddPrimaryKey("dbo.TicketUserMessageDrafts", new[] { "UserProviderKey", "TicketId" });
            AddPrimaryKey("dbo.TicketFilters", new[] { "UserProviderKey", "TicketFilterType" });
            AddPrimaryKey("dbo.TicketUserMessageReads", new[] { "Id", "UserProviderKey" });
            AddPrimaryKey("dbo.CustomerUsers", "UserProviderKey");
            AddPrimaryKey("dbo.OperatorGroupUsers", new[] { "UserProviderKey", "OperatorGroupId" });
            AddPrimaryKey("dbo.ServiceOperators", new[] { "UserProviderKey", "ServiceId", "TicketTypeValue", "SupportLine" });
            AddPrimaryKey("dbo.InternalGroupUsers", new[] { "UserProviderKey", "InternalGroupId" });
            AddPrimaryKey("dbo.ServiceEndUsers", new[] { "UserProviderKey", "ServiceId" });
            AddPrimaryKey("dbo.ServiceDeputyManagers", new[] { "UserProviderKey", "ServiceId", "TicketType" });
            // As in Up, the index and foreign key follow the UserDetails primary key they depend
            // on.
            CreateIndex("dbo.UserEmailNotifications", "UserProviderKey");
            AddForeignKey("dbo.UserEmailNotifications", "UserProviderKey", "dbo.UserDetails", "UserProviderKey", cascadeDelete: true);
            // Here the composite index is created as unique, and the single-column index on
            // InvitedUserProviderKey is restored next to it.
            CreateIndex("dbo.TicketInvitations", new[] { "InvitedUserProviderKey", "TicketId" }, unique: true, name: "IX_TicketInvitations_InvitedUserProviderKey_TicketId");
            CreateIndex("TicketInvitations", "InvitedUserProviderKey", name: "IX_TicketInvitations_InvitedUserProviderKey");
            CreateIndex("Notifications", "ToUserProviderKey", name: "IX_Notifications_ToUserProviderKey");
        }
        
        /// <summary>
        /// Static helper that emits SQL through a caller-supplied delegate rather than calling Sql
        /// itself, since Sql is an instance member of DbMigration. For tableName "dbo.Services" and
        /// columnName "ChangeManager" the batch drops whatever default is bound to
        /// Services.ChangeManager, and it does nothing if there is none.
        /// </summary>
        public static void DropDefaultConstraint(string tableName, string columnName, Action<string> executeSQL)
        {
            // The "N" format gives 32 hex digits with no hyphens, so the name is a valid T-SQL
            // variable and differs on every call. Two calls queued into the same batch therefore
            // never declare the same variable twice.
            string variableName = string.Format("@constraint_{0}", Guid.NewGuid().ToString("N"));

            // The constraint name is read from sys.default_constraints by matching the table's
            // object id and the column name, because SQL Server generates such names when none is
            // given. EXECUTE runs the ALTER TABLE as dynamic SQL, since DROP CONSTRAINT cannot
            // take a variable directly. The IF guard skips the drop when no default exists, so the
            // batch does not fail on such a column. tableName and columnName are inserted into the
            // text as given.
            string drltable = string.Format(@"
            DECLARE {0} nvarchar(128)
            SELECT {0} = name
            FROM sys.default_constraints
            WHERE parent_object_id = object_id(N'{1}')
            AND col_name(parent_object_id, parent_column_id) = '{2}';
            IF {0} IS NOT NULL
                EXECUTE('ALTER TABLE {1} DROP CONSTRAINT ' + {0})", variableName, tableName, columnName);

            // With drl as the delegate the batch is only queued here; it runs when the migration
            // executes, in the order of the other operations.
            executeSQL(drltable);
        }

        /// <summary>
        /// Wraps the protected Sql method so it can be passed to DropDefaultConstraint as an
        /// Action&lt;string&gt;.
        /// </summary>
        void drl(string q)
        {
            Sql(q);
        }
    }
}
