/*
 * Reads users with their linked data for lookups, and moves a user's identifier across the whole
 * schema. On the read side, one projected query is either loaded in full into a dictionary keyed
 * by user id or filtered down to one user. The id change is three steps that must run in order.
 * First, constraint checking is switched off on the user-related tables. Second, the user row and
 * every column that holds the old value are updated. Third, leftover detail rows are deleted and
 * checking is switched back on, with existing rows validated. ChangeUserId runs that sequence for
 * one user, and ChangeUserName changes only the name through the tracked entity. All steps share
 * the repository's context, so a command timeout set by one step carries over to the commands
 * after it.
 */
using System.Data.Entity;
using System.Linq;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Data.SqlClient;
using LinqKit;
using System.Text;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class UserRepository : GenericRepository<User>, IUserRepository
    {
        #region WithLinks

        /// <summary>
        /// Loads every projected user in one query and keys the result by User.Id. ToDictionary
        /// throws if two results share an id, and an empty Users set gives an empty dictionary.
        /// </summary>
        public Dictionary<string,UserResult> GetAllUsers()
        {
            // Enumeration happens here, so all rows and their collection properties are read
            // before the method returns.
            return GetUserResultQuery().ToDictionary(x => x.User.Id, x => x);
        }

        /// <summary>
        /// Returns the projected user whose User.Id equals id, or null when none matches.
        /// </summary>
        public UserResult GetUserResult(string id)
        {
            // GetUserResultQuery returns an IQueryable, so this filter becomes part of the same
            // SQL. Only the first match is read, not the whole Users table.
            return GetUserResultQuery().FirstOrDefault(x => x.User.Id == id);
        }

        /// <summary>
        /// Every user with the details the lookups show: names, time zone and language from the
        /// user details, the default customer (the first linked one when none is marked) and all
        /// linked customers, roles, phones in their order, tag ids and whether any product is
        /// assigned to the user.
        /// </summary>
        private IQueryable<UserResult> GetUserResultQuery()
        {
            // Entity Framework translates this projection into SQL, so reads such as
            // u.UserDetail.FirstName become joins, not in-memory property access. Nothing runs
            // until a caller enumerates the query. Only Language has an explicit check for a
            // missing detail row, with a cast to LanguageEnum? so the value can come out as null.
            // For Customer, sorting IsDefault descending puts true before false, so a marked link
            // wins over unmarked ones. If none or several are marked, the pick is whichever the
            // database returns first.
            return context.Users.Select(u => new UserResult
            {
                User = u,
                FirstName = u.UserDetail.FirstName,
                LastName = u.UserDetail.LastName,
                MiddleName = u.UserDetail.MiddleName,
                DisplayName = u.UserDetail.DisplayName,
                NoteBesideName = u.UserDetail.NoteBesideName,
                TimeZoneValue = u.UserDetail.TimeZoneValue,
                Language = u.UserDetail != null ? (LanguageEnum?)u.UserDetail.LanguageValue : null,
                HasPhoto = u.UserDetail.PhotoJpeg != null,
                PhotoUrlHash = u.UserDetail.PhotoUrlHash,
                Customer = u.CustomerUsers.OrderByDescending(cu => cu.IsDefault).Select(cu => cu.Customer).FirstOrDefault(),
                Customers = u.CustomerUsers.Select(cu => cu.Customer).ToList(),
                Roles = u.Roles.Select(r => r.Role),
                Phones = u.Phones.OrderBy(p => p.Index).Select(p => p.Phone).ToList(),
                TagsIds = u.UserTags.Select(t => t.TagId).ToList(),
                HasProduct = u.ProductItemsUsers.Any()
            });
        }

        #endregion

        /// <summary>
        /// Turns off checking of all foreign key and check constraints on the listed tables, in one
        /// batch. This lets the rewrite change AspNetUsers.Id and the columns that refer to it
        /// without a constraint on these tables rejecting an in-between state. Checking stays off
        /// until FinishMigrationMembershipLockDataIntegrityTables runs; this method does not turn
        /// it back on.
        /// </summary>
        public void FinishMigrationMembershipUnlockDataIntegrityTables()
        {
            #region Vypnuti kontroly vazeb v DB

            // Each table here needs a matching WITH CHECK line in the lock batch, or its
            // constraints stay off after the sequence ends. A table that gets a rewrite statement
            // but no line here keeps its constraints active during the rewrite.
            var sql = @"
ALTER TABLE dbo.AspNetUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.AspNetUserRoles NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserDetails NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ApprovalItemApprovingUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Audits NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerCreatedForUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerEvents NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerSelections NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CompanyOrganizationNodeUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ConfigurationItemTechnicalSupports NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ConfigurationItemUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomColumns NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomerTags NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomerUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.DesktopGroups NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.DesktopItems NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Documents NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.FolderUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.InternalGroupUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.InternalNotificationUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.KbArticles NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.KbCategoryUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ClientInstances NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Notifications NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.OperatorGroupUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Reports NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.RequestorModuleUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Services NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceManagers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceOperators NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.SlaEscalationUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.[Statistics] NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.SurveyData NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Tasks NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskTemplates NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Tickets NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketAccessRights NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketApprovalItemApprovingUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketInvitations NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMerges NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMessageSatisfactions NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketRelatedTickets NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketSatisfactions NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketStickyNotes NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMessages NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketTags NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketUserMessageDrafts NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketReads NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketVotes NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketWatches NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TrackTimeRecords NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Events NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserEmailNotifications NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserTags NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Views NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewGroups NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewGroupShareUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Notes NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategories NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategoryUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategoryUserSettings NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewUserTicketsCountCache NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.Dashboards NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.DashboardUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.DashboardUserSettings NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.KbArticleUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserTicketRightBoxOrders NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomationEventLogs NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatCalls NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.StopWatches NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserSignatures NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUserSessions NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUserSettings NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatSessions NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.PasswordChangeLogs NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentLogs NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentUserAvailabilities NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.CallDashboards NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatProfileUserAndEmails NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.MissedChatUserAndEmails NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketReminders NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentUsers NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserFieldData NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserPhones NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UserSecondaryEmails NOCHECK CONSTRAINT ALL
ALTER TABLE dbo.UsersSkills NOCHECK CONSTRAINT ALL
";

            // Runs as one command on the context's connection, under whatever command timeout the
            // context has at this moment.
            context.Database.ExecuteSqlCommand(sql);
            
            // Set after the batch has run, so it applies to the commands that follow on this
            // context, not to the batch above. In ChangeUserId those are the rewrite and the lock
            // batch.
            context.Database.CommandTimeout = 600; //10min
            #endregion            
        }

        /// <summary>
        /// Rewrites one user's identity. The AspNetUsers row keyed by membershipGuid gets adGuid as
        /// its Id, along with userName and domain, and its role links follow. Every other user
        /// reference is matched on adSid, not membershipGuid. For example, with membershipGuid "A",
        /// adSid "S" and adGuid "N", row A becomes N and a Tickets.SolverKey of S becomes N, but a
        /// SolverKey of A stays. Callers run the unlock step first, as ChangeUserId does, because
        /// the row's Id changes before the rows pointing at it.
        /// </summary>
        public void FinishMigrationMembershipActiveDirectoryUser(string membershipGuid, string adSid, string adGuid, string userName, string domain)
        {
            // If no user has the id membershipGuid, the method returns without sending SQL and
            // without reporting it. Since the rewrite changes that id, a second call with the same
            // membershipGuid does nothing.
            if (dbSet.Any(x => x.Id == membershipGuid))
            {
                // The batch is built as text, but every value goes in as a parameter. Only which
                // blocks are included depends on the inputs.
                var sql = new StringBuilder();

                #region Razeni SQL

                // Id, UserName and Domain change in one statement. AspNetUserRoles is matched on
                // the old membership id, which the first statement leaves untouched in that table.
                sql.AppendLine(@"
UPDATE dbo.AspNetUsers SET Id = @newId, UserName = @userName, Domain = @domain WHERE Id = @oldMembershipGuid
UPDATE dbo.AspNetUserRoles SET UserId = @newId WHERE UserId = @oldMembershipGuid"
);

                // The AspNetUsers statements are always sent by the call after this block. With a
                // null adSid, only the user row and its role links are rewritten.
                if (adSid != null) //pokud je null tak tento __tenant_ nema zakaznika nebo adresar, takze nema smysl, aby se kod spoustel, tabulky nejsou, nebo maji vsechny hodnoty nevyplnene
                {
                    // Each statement replaces adSid with adGuid in one column. Tables with several
                    // user columns, such as Tickets, TicketMessages or TrackTimeRecords, get one
                    // statement per column. The ViewRuleValues statement is narrower: it rewrites
                    // RuleValueString only for rules whose RuleField is one of the listed codes,
                    // so an equal string under any other rule is left as it is. A statement that
                    // matches no row has no effect, so a user with no tasks or chats passes
                    // through unchanged.
                    sql.AppendLine(@"
UPDATE dbo.UserDetails SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.UserDetails SET CreatedByUserProviderKey = @newId WHERE CreatedByUserProviderKey = @oldId
UPDATE dbo.ApprovalItemApprovingUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Audits SET SubmitterKey = @newId WHERE SubmitterKey = @oldId
UPDATE dbo.CalendarSchedulers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CalendarSchedulerCreatedForUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CalendarSchedulerEvents SET CreatorProviderKey = @newId WHERE CreatorProviderKey = @oldId
UPDATE dbo.CalendarSchedulerEvents SET RepresentationUserProviderKey = @newId WHERE RepresentationUserProviderKey = @oldId
UPDATE dbo.CalendarSchedulerEvents SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CalendarSchedulerSelections SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CalendarSchedulerUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CompanyOrganizationNodeUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ConfigurationItemTechnicalSupports SET UserKey = @newId WHERE UserKey = @oldId
UPDATE dbo.ConfigurationItemUsers SET UserKey = @newId WHERE UserKey = @oldId
UPDATE dbo.CustomColumns SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.CustomerTags SET OwnerUserProviderKey = @newId WHERE OwnerUserProviderKey = @oldId
UPDATE dbo.CustomerUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.DesktopGroups SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.DesktopItems SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Documents SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.FolderUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.InternalGroupUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.InternalNotificationUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.KbArticles SET AuthorUserProviderKey = @newId WHERE AuthorUserProviderKey = @oldId
UPDATE dbo.KbArticles SET LastUpdatedUserProviderKey = @newId WHERE LastUpdatedUserProviderKey = @oldId
UPDATE dbo.KbCategoryUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ClientInstances SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Notifications SET ToUserProviderKey = @newId WHERE ToUserProviderKey = @oldId
UPDATE dbo.OperatorGroupUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Reports SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.RequestorModuleUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ServiceManagers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ServiceOperators SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ServiceUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.SlaEscalationUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.[Statistics] SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.SurveyData SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Tasks SET UserProviderKey = @newId WHERE UserProviderKey = @oldId 
UPDATE dbo.Tasks SET AssignedTo = @newId WHERE AssignedTo = @oldId
UPDATE dbo.TaskTemplates SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Tickets SET SubmitterKey = @newId WHERE SubmitterKey = @oldId 
UPDATE dbo.Tickets SET SolverKey = @newId WHERE SolverKey = @oldId 
UPDATE dbo.Tickets SET OperatorKey = @newId WHERE OperatorKey = @oldId 
UPDATE dbo.Tickets SET Escalated2ndLineSupportKey = @newId WHERE Escalated2ndLineSupportKey = @oldId 
UPDATE dbo.Tickets SET ResolutionUserProviderKey = @newId WHERE ResolutionUserProviderKey = @oldId 
UPDATE dbo.Tickets SET RfcUserProviderKey = @newId WHERE RfcUserProviderKey = @oldId
UPDATE dbo.TicketAccessRights SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketApprovalItemApprovingUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketInvitations SET InitiatorUserProviderKey = @newId WHERE InitiatorUserProviderKey = @oldId 
UPDATE dbo.TicketInvitations SET InvitedUserProviderKey = @newId WHERE InvitedUserProviderKey = @oldId
UPDATE dbo.TicketMerges SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketMessageSatisfactions SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketRelatedTickets SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketSatisfactions SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketStickyNotes SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketMessages SET UserProviderKey  = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketMessages SET OperatorKey = @newId WHERE OperatorKey = @oldId 
UPDATE dbo.TicketMessages SET UserProviderKey1 = @newId WHERE UserProviderKey1 = @oldId 
UPDATE dbo.TicketMessages SET UserProviderKey2 = @newId WHERE UserProviderKey2 = @oldId 
UPDATE dbo.TicketMessages SET UserProviderKey3 = @newId WHERE UserProviderKey3 = @oldId 
UPDATE dbo.TicketTags SET OwnerUserProviderKey = @newId WHERE OwnerUserProviderKey = @oldId
UPDATE dbo.TicketUserMessageDrafts SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketReads SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketVotes SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TicketWatches SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Events SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.UserEmailNotifications SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.UserTags SET UserProviderKey = @newId WHERE UserProviderKey = @oldId 
UPDATE dbo.UserTags SET OwnerUserProviderKey = @newId WHERE OwnerUserProviderKey = @oldId
UPDATE dbo.Views SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ViewGroups SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ViewGroupShareUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ViewUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ViewRuleValues SET RuleValueString = @newId WHERE RuleValueString = @oldId AND ViewRuleId IN (SELECT ViewRuleId FROM ViewRules WHERE RuleField IN (6, 8, 12, 18, 27))
UPDATE dbo.Notes SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TaskCategories SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TaskCategoryUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TaskCategoryUserSettings SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ViewUserTicketsCountCache SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Dashboards SET OwnerKey = @newId WHERE OwnerKey = @oldId
UPDATE dbo.DashboardUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.DashboardUserSettings SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.KbArticleUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.UserTicketRightBoxOrders SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.Customers SET LastUpdatedByUserProviderKey = @newId WHERE LastUpdatedByUserProviderKey = @oldId
UPDATE dbo.AspNetUsers SET LastUpdatedByUserProviderKey = @newId WHERE LastUpdatedByUserProviderKey = @oldId
UPDATE dbo.AutomationEventLogs SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.TrackTimeRecords SET CreatedByUserProviderKey = @newId WHERE CreatedByUserProviderKey = @oldId
UPDATE dbo.TrackTimeRecords SET AssignedToUserProviderKey = @newId WHERE AssignedToUserProviderKey = @oldId
UPDATE dbo.TrackTimeRecords SET LastUpdatedByUserProviderKey = @newId WHERE LastUpdatedByUserProviderKey = @oldId
UPDATE dbo.TrackTimeRecords SET ApprovedChangedByUserProviderKey = @newId WHERE ApprovedChangedByUserProviderKey = @oldId
UPDATE dbo.ChatCalls SET CallerProviderKey = @newId WHERE CallerProviderKey = @oldId
UPDATE dbo.StopWatches SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.UserSignatures SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.ChatMessengerUsers SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ChatMessengerUserSessions SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ChatMessengerUserSettings SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.ChatSessions SET OwnerId = @newId WHERE OwnerId = @oldId
UPDATE dbo.ChatSessions SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.PasswordChangeLogs SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.AutomaticTicketAssignmentLogs SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.AutomaticTicketAssignmentUserAvailabilities SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.CallDashboards SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.ChatProfileUserAndEmails SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.MissedChatUserAndEmails SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.TicketReminders SET UserProviderKey = @newId WHERE UserProviderKey = @oldId
UPDATE dbo.AutomaticTicketAssignmentUsers SET User_Id = @newId WHERE User_Id = @oldId
UPDATE dbo.UserFieldData SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.UserPhones SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.UserSecondaryEmails SET UserId = @newId WHERE UserId = @oldId
UPDATE dbo.UsersSkills SET UserId = @newId WHERE UserId = @oldId
");
                }
                // All five parameters are sent even when the adSid block was skipped. A null adSid
                // is passed as DBNull.Value, and in that case the batch has no @oldId reference
                // anyway. The whole batch goes as one command, one round trip, under the timeout
                // the unlock step set.
                context.Database.ExecuteSqlCommand(sql.ToString(),
                    new SqlParameter("@oldMembershipGuid", membershipGuid),
                    new SqlParameter("@oldId", (object)adSid ?? System.DBNull.Value),
                    new SqlParameter("@newId", adGuid),
                    new SqlParameter("@userName", userName),
                    new SqlParameter("@domain", domain));
                #endregion
            }
        }

        /// <summary>
        /// Ends the sequence. It deletes UserDetails rows whose UserProviderKey matches no
        /// AspNetUsers.Id, then turns constraints back on for the same tables as the unlock step.
        /// WITH CHECK makes SQL Server check existing rows, and any row that breaks a constraint
        /// makes that ALTER fail. So the DELETE must come before the UserDetails ALTER. Any other
        /// listed table still holding a rejected value fails the same way, and ExecuteSqlCommand
        /// throws.
        /// </summary>
        public void FinishMigrationMembershipLockDataIntegrityTables()
        {
            #region Pridani kontroly vazeb v DB
            var sql = @"
DELETE FROM dbo.UserDetails WHERE UserProviderKey NOT IN (SELECT Id FROM dbo.AspNetUsers) --zbyle co se neprevedly (nesedi vazby AD Guid a Sid)

ALTER TABLE dbo.AspNetUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.AspNetUserRoles WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserDetails WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ApprovalItemApprovingUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Audits WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerCreatedForUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerEvents WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerSelections WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CalendarSchedulerUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CompanyOrganizationNodeUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ConfigurationItemTechnicalSupports WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ConfigurationItemUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomColumns WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomerTags WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CustomerUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.DesktopGroups WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.DesktopItems WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Documents WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.FolderUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.InternalGroupUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.InternalNotificationUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.KbArticles WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.KbCategoryUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ClientInstances WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Notifications WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.OperatorGroupUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Reports WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.RequestorModuleUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Services WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceManagers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceOperators WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ServiceUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.SlaEscalationUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.[Statistics] WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.SurveyData WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Tasks WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskTemplates WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Tickets WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketAccessRights WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketApprovalItemApprovingUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketInvitations WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMerges WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMessageSatisfactions WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketRelatedTickets WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketSatisfactions WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketStickyNotes WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketMessages WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketTags WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketUserMessageDrafts WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketReads WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketVotes WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketWatches WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TrackTimeRecords WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Events WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserEmailNotifications WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserTags WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Views WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewGroups WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewGroupShareUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Notes WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategories WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategoryUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TaskCategoryUserSettings WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ViewUserTicketsCountCache WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.Dashboards WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.DashboardUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.DashboardUserSettings WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.KbArticleUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserTicketRightBoxOrders WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomationEventLogs WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatCalls WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.StopWatches WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserSignatures WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUserSessions WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatMessengerUserSettings WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatSessions WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.PasswordChangeLogs WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentLogs WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentUserAvailabilities WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.CallDashboards WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.ChatProfileUserAndEmails WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.MissedChatUserAndEmails WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.TicketReminders WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.AutomaticTicketAssignmentUsers WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserFieldData WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserPhones WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UserSecondaryEmails WITH CHECK CHECK CONSTRAINT ALL
ALTER TABLE dbo.UsersSkills WITH CHECK CHECK CONSTRAINT ALL
";

            // The DELETE and all ALTER statements go as one command, so they run in the listed
            // order within one call.
            context.Database.ExecuteSqlCommand(sql);
            // As in the unlock step, this timeout is set only after the batch. In ChangeUserId the
            // lock batch still runs under the 600 seconds from the unlock step, and 120 seconds
            // remains for later commands on this context.
            context.Database.CommandTimeout = 120; //2min

            #endregion            
        }

        /// <summary>
        /// Moves a user from oldGuid to newGuid by running unlock, rewrite and lock in that order.
        /// Passing oldGuid as both the membership id and the value to replace moves the AspNetUsers
        /// row and every rewritten column holding oldGuid to newGuid. The user's current UserName
        /// and Domain are written back unchanged. Returns false with no SQL beyond the lookup when
        /// no user has oldGuid.
        /// </summary>
        public bool ChangeUserId(string oldGuid, string newGuid)
        {
            // SingleOrDefault throws when more than one user row has this id, and yields null when
            // none does.
            var user = dbSet.SingleOrDefault(x => x.Id == oldGuid);

            if (user != null)
            {
                // This call is outside the try. If the unlock batch throws, the lock step is
                // skipped and the exception propagates.
                FinishMigrationMembershipUnlockDataIntegrityTables();
                try
                {
                    // The user was loaded before this raw SQL ran, so the entity this context
                    // tracks still has oldGuid as its Id in memory after the database row has
                    // changed.
                    FinishMigrationMembershipActiveDirectoryUser(oldGuid, oldGuid, newGuid, user.UserName, user.Domain);
                }
                finally
                {
                    // Runs even if the rewrite throws, so constraints are switched back on.
                    FinishMigrationMembershipLockDataIntegrityTables();
                }

                // Reached only when unlock, rewrite and lock all completed. An exception in the
                // rewrite or lock propagates instead of returning.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes only the UserName column through the tracked entity; the id and all references
        /// to it stay as they are. Returns false when no user has guid.
        /// </summary>
        public bool ChangeUserName(string guid, string newUserName)
        {
            // SingleOrDefault throws when more than one user row has this id.
            var user = dbSet.SingleOrDefault(x => x.Id == guid);

            if (user != null)
            {
                // No check is made on newUserName here; the database's rules on the column decide
                // whether the save succeeds.
                user.UserName = newUserName;
                // SaveChanges writes every pending change tracked by this context, not only the
                // new name, so changes made earlier through the same context are saved here too.
                context.SaveChanges();
                return true;
            }

            return false;
        }
    }
}
