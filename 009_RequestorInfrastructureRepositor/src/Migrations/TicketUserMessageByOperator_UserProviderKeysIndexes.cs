/*
 * Adds OperatorKey to ticket messages and copies it from the owning ticket onto first user
 * messages. It then creates single-column indexes on user and manager key columns across many
 * tables and deletes scheduler log rows of two types. Down drops the indexes in reverse order of
 * creation and then the column. The deleted log rows are not restored.
 */
namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using Requestor.Domain.Enumerations;
    
    public partial class TicketUserMessageByOperator_UserProviderKeysIndexes : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, non-Unicode and at most 184 characters, so every existing
            // message starts with NULL until the update below.
            AddColumn("dbo.TicketMessages", "OperatorKey", c => c.String(maxLength: 184, unicode: false));
            // Only rows with the TicketUserMessage discriminator and FirstMessage = 1 get a key,
            // and only when their ticket has one. For example, a ticket with an operator and
            // messages A (first) and B gives A that key and leaves B NULL.
            Sql( @"UPDATE tm 
                  SET tm.OperatorKey = t.OperatorKey 
                  FROM dbo.TicketMessages AS tm INNER JOIN
                       dbo.Tickets AS t ON tm.TicketId = t.Id
                  WHERE tm.Discriminator = 'TicketUserMessage' AND tm.FirstMessage = 1 AND t.OperatorKey IS NOT NULL");
            // Each call builds a non-unique index on one column. The matching DropIndex in Down
            // has to name the same table and column.
            CreateIndex("dbo.AfterLoggingChangePasswords", "UserProviderKey");
            CreateIndex("dbo.KbArticles", "AuthorUserProviderKey");
            CreateIndex("dbo.Services", "ServiceRequestManager");
            CreateIndex("dbo.Services", "IncidentManager");
            CreateIndex("dbo.Services", "ProblemManager");
            CreateIndex("dbo.Services", "ChangeManager");
            CreateIndex("dbo.TaskTemplates", "UserProviderKey");
            CreateIndex("dbo.TaskTemplates", "AssignedTo");
            CreateIndex("dbo.Views", "UserProviderKey");
            CreateIndex("dbo.DesktopItems", "UserProviderKey");
            CreateIndex("dbo.TicketInvitations", "InitiatorUserProviderKey");
            CreateIndex("dbo.TicketInvitations", "InvitedUserProviderKey");
            CreateIndex("dbo.TicketMessages", "UserProviderKey");
            CreateIndex("dbo.TicketStickyNotes", "UserProviderKey");
            CreateIndex("dbo.TrackTimeRecords", "UserProviderKey");
            CreateIndex("dbo.Notifications", "ToUserProviderKey");
            CreateIndex("dbo.Statistics", "UserProviderKey");
            // Log rows for the SLA escalation and deadline warning types are removed, matched on
            // the enum's integer values.
            Sql($"DELETE FROM SchedulerLogs WHERE SchedulerLogType IN ({(int)Requestor.Domain.Model.Enumerations.SchedulerLogTypeEnum.SlaEscalations}, {(int)Requestor.Domain.Model.Enumerations.SchedulerLogTypeEnum.MakeDeadlineWarningNotifications})");
        }
        
        public override void Down()
        {
            // Drops run in exact reverse of Up's creation order.
            DropIndex("dbo.Statistics", new[] { "UserProviderKey" });
            DropIndex("dbo.Notifications", new[] { "ToUserProviderKey" });
            DropIndex("dbo.TrackTimeRecords", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketStickyNotes", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketMessages", new[] { "UserProviderKey" });
            DropIndex("dbo.TicketInvitations", new[] { "InvitedUserProviderKey" });
            DropIndex("dbo.TicketInvitations", new[] { "InitiatorUserProviderKey" });
            DropIndex("dbo.DesktopItems", new[] { "UserProviderKey" });
            DropIndex("dbo.Views", new[] { "UserProviderKey" });
            DropIndex("dbo.TaskTemplates", new[] { "AssignedTo" });
            DropIndex("dbo.TaskTemplates", new[] { "UserProviderKey" });
            DropIndex("dbo.Services", new[] { "ChangeManager" });
            DropIndex("dbo.Services", new[] { "ProblemManager" });
            DropIndex("dbo.Services", new[] { "IncidentManager" });
            DropIndex("dbo.Services", new[] { "ServiceRequestManager" });
            DropIndex("dbo.KbArticles", new[] { "AuthorUserProviderKey" });
            DropIndex("dbo.AfterLoggingChangePasswords", new[] { "UserProviderKey" });
            // The column and any operator keys copied into it go last.
            DropColumn("dbo.TicketMessages", "OperatorKey");
        }
    }
}
