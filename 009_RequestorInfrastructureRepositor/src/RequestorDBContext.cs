/*
 * An Entity Framework 6 code-first context on top of ASP.NET Identity's IdentityDbContext: it
 * exposes one DbSet per domain entity, adds relationship and column settings on top of the
 * conventions, and changes how new users are checked for duplicates. The constructor reads the
 * connection string by name, raises the command timeout, and may issue a transaction isolation
 * statement chosen by the static TransactionIsolationLevel field, so that field must be set before
 * a context is created to affect it. OnModelCreating registers the migration initializer and a
 * column-annotation convention, runs the Identity base mapping, then applies fluent overrides.
 * ValidateEntity swaps the base user-name check for one that compares UserName together with
 * Domain.
 */
using Microsoft.AspNet.Identity.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Validation;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Security;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity.Infrastructure.Annotations;
using System.Linq.Expressions;
using Requestor.Domain.Model.Attributes;

namespace Requestor.Infrastructure.Repository.EF
{
	/// <summary>
	/// Database Context for code first EF data model
	/// </summary>
	public class RequestorDBContext : IdentityDbContext<User, RequestorRole, string, IdentityUserLogin, RequestorUserRole, IdentityUserClaim>
	{
		/// <summary>
		/// Static, so one value is shared by every context created in the process, and only the
		/// constructor reads it. Null or any value outside AllowedIsolationLevels means no
		/// isolation statement is sent. The value is trimmed and upper-cased before matching, so
		/// "read committed" is accepted, but "READ  COMMITTED" with two inner spaces matches
		/// nothing and is ignored without error.
		/// </summary>
		public static string TransactionIsolationLevel = null;

		/// <summary>
		/// The accepted values, compared by exact string equality after normalization; these are
		/// the names SQL Server takes after SET TRANSACTION ISOLATION LEVEL.
		/// </summary>
		private static readonly string[] AllowedIsolationLevels = { "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SNAPSHOT", "SERIALIZABLE" };

		/// <summary>
		/// Each DbSet property lets EF discover an entity type and gives callers a LINQ entry
		/// point. The property name need not match the type name; several below differ, so search
		/// by type when looking for where an entity is queried.
		/// </summary>
		public DbSet<UserDetail> UserDetails { get; set; }
		public DbSet<UserEmailNotification> UserEmailNotifications { get; set; }
		public DbSet<UserWebNotification> UserWebNotifications { get; set; }
		
		public DbSet<Ticket> Tickets { get; set; }
		public DbSet<TicketRead> TicketReads { get; set; }
		public DbSet<TicketCounter> TicketCounters { get; set; }
		public DbSet<TicketMessage> TicketMessages { get; set; }
		public DbSet<TicketUserMessage> TicketUserMessages { get; set; }
		public DbSet<TicketSysMessage> TicketSysMessages { get; set; }
		public DbSet<TicketUserMessageAttachment> TicketUserMessageAttachments { get; set; }
		public DbSet<TicketUserMessageDraft> TicketUserMessageDrafts { get; set; }
		public DbSet<TicketStateLog> TicketStateLogs { get; set; }
		public DbSet<TicketStateEscalationLog> TicketStateEscalationLogs { get; set; }
		public DbSet<TicketRelatedTicket> TicketRelatedTickets { get; set; }
		public DbSet<TicketWatch> TicketWatches { get; set; }
		public DbSet<TicketMerge> TicketMerges { get; set; }
		public DbSet<TicketAccessRight> TicketAccessRights { get; set; }
		public DbSet<TicketReminder> TicketReminders { get; set; }
		public DbSet<TicketOtherRequestorTicketRef> TicketOtherRequestorTicketRefs { get; set; }

		public DbSet<Customer> Customers { get; set; }
		public DbSet<CustomerAttachment> CustomerAttachments { get; set; }
		public DbSet<CustomerDescription> CustomerDescriptions { get; set; }
		public DbSet<CustomerUser> CustomerUsers { get; set; }
		public DbSet<CustomerEmailDomain> CustomerEmailDomains { get; set; }

		public DbSet<InternalGroup> InternalGroups { get; set; }
		public DbSet<InternalGroupUser> InternalGroupUsers { get; set; }

		public DbSet<OperatorGroup> OperatorGroups { get; set; }
		public DbSet<OperatorGroupUser> OperatorGroupUsers { get; set; }

		public DbSet<Service> Services { get; set; }
		public DbSet<ServiceUser> ServiceUsers { get; set; }
		public DbSet<ServiceOperatorGroup> ServiceOperatorGroups { get; set; }
		public DbSet<ServiceOperator> ServiceOperators { get; set; }
		public DbSet<ServiceMailbox> ServiceMailboxes { get; set; }
		public DbSet<ServiceMailboxEvent> ServiceMailboxEvents { get; set; }
		public DbSet<ServiceMailboxEmailAlias> ServiceMailboxEmailAliases { get; set; }
		public DbSet<ServiceManager> ServiceManagers { get; set; }
		public DbSet<ServiceTicketTypeParam> ServiceTicketTypeParams { get; set; }
		public DbSet<ServiceTicketTypeSupportLineParam> ServiceTicketTypeSupportLineParams { get; set; }

		public DbSet<Sla> Slas { get; set; }
		public DbSet<SlaGoal> SlaGoals { get; set; }
		public DbSet<SlaGoalCondition> SlaGoalConditions { get; set; }
		public DbSet<TicketSla> TicketSlas { get; set; }
		public DbSet<SlaEscalation> SlaEscalations { get; set; }
		public DbSet<SlaEscalationUser> SlaEscalationUsers { get; set; }
		public DbSet<TicketSlaEscalation> TicketSlaEscalations { get; set; }

		public DbSet<Calendar> Calendars { get; set; }
		public DbSet<CalendarWeekDay> CalendarWeekDays { get; set; }
		public DbSet<CalendarWorkingInterval> CalendarWorkingIntervals { get; set; }
		public DbSet<CalendarHoliday> CalendarHolidays { get; set; }

		public DbSet<Notification> Notifications { get; set; }
		public DbSet<EmailNotification> EmailNotifications { get; set; }
		public DbSet<EmailNotificationLanguage> EmailNotificationLanguages { get; set; }
		public DbSet<EmailQueueItem> EmailQueue { get; set; }
		public DbSet<SmtpLog> SmtpLogs { get; set; }

		public DbSet<KbCategory> KbCategories { get; set; }
		public DbSet<KbArticle> KbArticles { get; set; }
		public DbSet<KbArticleAttachment> KbArtilcleAttachments { get; set; }

		public DbSet<CustomField> CustomFields { get; set; }
		public DbSet<CustomFieldItem> CustomFieldItems { get; set; }
		public DbSet<CustomFieldInTicket> CustomFieldsInTickets { get; set; }

		public DbSet<SchedulerLog> SchedulerLogs { get; set; }

		public DbSet<View> Views { get; set; }
		public DbSet<ViewRule> ViewRules { get; set; }
		public DbSet<ViewRuleValue> ViewRuleValues { get; set; }
		public DbSet<ViewUserTicketsCountCache> ViewUserTicketsCountCache { get; set; }

		public DbSet<TicketInvitation> TicketInvitations { get; set; }

		public DbSet<UserPhone> UserPhones { get; set; }

		/// <summary>
		/// Qualified through the enclosing Requestor namespace so the entity type named Task is
		/// used here.
		/// </summary>
		public DbSet<Domain.Model.Entities.Task> Tasks { get; set; }
		public DbSet<TaskTrackTimeRecord> TaskTrackTimeRecords { get; set; }
		public DbSet<TrackTimeRecord> TrackTimeRecords { get; set; }

		public DbSet<CustomForm> CustomForms { get; set; }
		public DbSet<CustomFormField> CustomFormFields { get; set; }
		public DbSet<CustomFormFieldItem> CustomFormFieldItems { get; set; }
		public DbSet<CustomFormServiceLayout> CustomFormServiceLayouts { get; set; }
		public DbSet<CustomFormFieldData> CustomFormFieldsData { get; set; }
		public DbSet<CustomFormFieldDataTicket> CustomFormFieldsTicketsData { get; set; }
		public DbSet<CustomFormFieldItemData> CustomFormFieldItemsData { get; set; }

		public DbSet<CustomColumn> CustomColumns { get; set; }

		public DbSet<Report> Reports { get; set; }
		public DbSet<ReportColumn> ReportColumns { get; set; }
		public DbSet<ReportCondition> ReportConditions { get; set; }

		public DbSet<PortalItem> PortalItems { get; set; }

		public DbSet<InventoryCategory> InventoryCategories { get; set; }
		public DbSet<InventoryField> InventoryFields { get; set; }
		public DbSet<InventoryFieldItem> InventoryFieldItems { get; set; }
		public DbSet<InventoryCategoryRelationInventoryField> InventoryCategoryRelationInventoryFieldes { get; set; }
		public DbSet<InventoryLocation> InventoryLocations { get; set; }
		public DbSet<InventoryImpact> InventoryImpacts { get; set; }
		public DbSet<InventoryVendor> InventoryVendors { get; set; }
		public DbSet<InventoryProduct> InventoryProducts { get; set; }
		public DbSet<InventoryProductAndVendorRelationship> InventoryProductAndVendorRelationships { get; set; }

		public DbSet<Statistics> Statistics { get; set; }

		public DbSet<ConfigurationItem> ConfigurationItems { get; set; }
		public DbSet<ConfigurationItemUser> ConfigurationItemUsers { get; set; }
		public DbSet<ConfigurationItemTechnicalSupport> ConfigurationItemTechnicalSupports { get; set; }
		public DbSet<ConfigurationItemField> ConfigurationItemFields { get; set; }
		public DbSet<ConfigurationItemFieldItem> ConfigurationItemFieldItems { get; set; }
		public DbSet<ConfigurationItemRelationship> ConfigurationItemRelationships { get; set; }
		public DbSet<ConfigurationItemRelationshipType> ConfigurationItemRelationshipTypes { get; set; }

		public DbSet<Audit> Audits { get; set; }

		public DbSet<Approval> Approvals { get; set; }
		public DbSet<ApprovalItem> ApprovalItems { get; set; }
		public DbSet<TicketApproval> TicketApprovals { get; set; }
		public DbSet<TicketApprovalItem> TicketApprovalItems { get; set; }

		public DbSet<TicketScheduler> TicketSchedulers { get; set; }
		public DbSet<TicketSchedulerLog> TicketSchedulerLogs { get; set; }

		public DbSet<ServiceLayout> ServiceLayouts { get; set; }

		public DbSet<AfterLoggingChangePassword> AfterLoggingChangePasswords { get; set; }
		public DbSet<ChangePasswordEmailLink> ChangePasswordEmailLinks { get; set; }

		public DbSet<Folder> Folders { get; set; }
		public DbSet<Document> Documents { get; set; }

		public DbSet<UserAwaitingForApproval> UsersAwaitingForApproval { get; set; }
		public DbSet<UserAwaitingForEmailVerification> UsersAwaitingForEmailVerification { get; set; }

		public DbSet<CalendarScheduler> CalendarSchedulers { get; set; }
		public DbSet<CalendarSchedulerEvent> CalendarSchedulerEvents { get; set; }
		public DbSet<CalendarSchedulerEventUnavailability> CalendarSchedulerEventUnavailabilities { get; set; }

		/// <summary>
		/// CalendarCategory entities are reached through a property named UserUnavailabilityTypes;
		/// callers must use that name.
		/// </summary>
		public DbSet<CalendarCategory> UserUnavailabilityTypes { get; set; }
		public DbSet<Event> Events { get; set; }
		public DbSet<PredefinedReply> PredefinedReplies { get; set; }
		public DbSet<PredefinedReplyCategory> PredefinedReplyCategories { get; set; }

		public DbSet<Priority> Priorities { get; set; }
		public DbSet<PriorityCondition> PriorityConditions { get; set; }
		public DbSet<PriorityImpact> PriorityImpacts { get; set; }
		public DbSet<PriorityUrgency> PriorityUrgencies { get; set; }
		public DbSet<PriorityValue> PriorityValues { get; set; }
		public DbSet<PriorityMatrixRecord> PriorityMatrixRecords { get; set; }
		public DbSet<TicketPriority> TicketPriorities { get; set; }

		public DbSet<ClientInstance> ClientInstances { get; set; }
		public DbSet<ClientInstancePushNotification> ClientInstancePushNotifications { get; set; }

		public DbSet<KbCategoryUser> KbCategoryUsers { get; set; }

		public DbSet<FolderUser> FolderUsers { get; set; }

		public DbSet<ViewUser> ViewUsers { get; set; }
		public DbSet<ViewGroupShareUser> ViewShareUsers { get; set; }

		public DbSet<InternalNotification> InternalNotifications { get; set; }
		public DbSet<InternalNotificationUser> InternalNotificationUsers { get; set; }

		public DbSet<RequestorModule> RequestorModules { get; set; }
		public DbSet<RequestorModuleUser> RequestorModuleUser { get; set; }

		public DbSet<TicketVote> TicketVotes { get; set; }

		public DbSet<KbArticleTag> KbArticleTags { get; set; }

		/// <summary>
		/// CompanyOrganizationNode is exposed as WorkPositions and its user link as
		/// WorkPositionUsers, and the same type also carries the department and work-position
		/// configuration item links set up in OnModelCreating.
		/// </summary>
		public DbSet<CompanyOrganizationNode> WorkPositions { get; set; }
		public DbSet<CompanyOrganizationNodeUser> WorkPositionUsers { get; set; }

		public DbSet<ReportGroup> ReportGroups { get; set; }

		public DbSet<ApprovalItemApprovingObject> ApprovalItemApprovingObjects { get; set; }

		public DbSet<DesktopGroup> DesktopGroups { get; set; }
		public DbSet<DesktopItem> DesktopItems { get; set; }

		public DbSet<TaskTemplate> TaskTemplates { get; set; }
		public DbSet<TaskTemplateSet> TaskTemplateSets { get; set; }
		public DbSet<TaskTemplateSetTicketType> TaskTemplateSetTicketTypes { get; set; }
		public DbSet<TaskTemplateSetTicketState> TaskTemplateSetTicketStates { get; set; }

		public DbSet<Tag> Tags { get; set; }
		public DbSet<TicketTag> TicketTags { get; set; }
		public DbSet<TicketStickyNote> TicketStickyNotes { get; set; }
		public DbSet<CustomerTag> CustomerTags { get; set; }
		public DbSet<UserTag> UserTags { get; set; }

		public DbSet<EmailRule> EmailRules { get; set; }
		public DbSet<EmailRuleCondition> EmailRuleConditions { get; set; }
		public DbSet<EmailRuleConditionValue> EmailRuleConditionValues { get; set; }

		public DbSet<TicketSchedulerPriority> TicketSchedulerPriorities { get; set; }
		public DbSet<CalendarSchedulerSelection> CalendarSchedulerSections { get; set; }
		public DbSet<CalendarSchedulerCreatedForUser> CalendarSchedulerCreatedForUsers { get; set; }

		public DbSet<Survey> Surveys { get; set; }
		public DbSet<SurveyQuestion> SurveyFields { get; set; }
		public DbSet<SurveyQuestionItem> SurveyAnswers { get; set; }
		public DbSet<SurveyQuestionItemColumn> SurveyMatrixValues { get; set; }
		public DbSet<SurveyData> SurveyData { get; set; }
		public DbSet<SurveyQuestionData> SurveyQuestionData { get; set; }
		public DbSet<SurveyQuestionItemData> SurveyQuestionItemData { get; set; }

		public DbSet<Satisfaction> Satisfactions { get; set; }
		public DbSet<SatisfactionOption> SatisfactionOptions { get; set; }
		public DbSet<TicketSatisfaction> TicketSatisfactions { get; set; }
		public DbSet<TicketMessageSatisfaction> TicketMessageSatisfactions { get; set; }

		public DbSet<AutomationEvent> AutomationEvents { get; set; }
		public DbSet<AutomationEventCondition> AutomationEventConditions { get; set; }
		public DbSet<TicketConditionValue> TicketConditionValues { get; set; }
		public DbSet<AutomationEventAction> AutomationEventActions { get; set; }
		public DbSet<AutomationEventActionValue> AutomationEventActionValues { get; set; }
		public DbSet<AutomationEventSource> AutomationEventAreaActions { get; set; }
		public DbSet<AutomationEventLog> AutomationEventLogs { get; set; }
		public DbSet<CustomFormFieldDataAutomationEventAction> CustomFormFieldDataAutomationEventActions { get; set; }

		public DbSet<NotificationEmailFilter> NotificationEmailFilters { get; set; }
		public DbSet<NotificationEmailFilterEmail> NotificationEmailFilterEmails { get; set; }
		public DbSet<NotificationEmailFilterNotificationResource> NotificationEmailFilterNotificationResources { get; set; }

		public DbSet<Note> Notes { get; set; }

		public DbSet<TaskCategory> TaskCategories { get; set; }
		public DbSet<TaskCategoryUser> TaskCategoryUsers { get; set; }

		public DbSet<EmailRuleLog> EmailRuleLogs { get; set; }

		public DbSet<Dashboard> Dashboards { get; set; }
		public DbSet<DashboardUser> DashboardUsers { get; set; }
		public DbSet<DashboardUserSetting> DashboardUserSettings { get; set; }
		public DbSet<DashboardItem> DashboardItems { get; set; }

		public DbSet<TicketMetrics> TicketMetrics { get; set; }

		public DbSet<KbArticleUser> KbArticleUsers { get; set; }

		public DbSet<UserTicketRightBoxOrder> UserTicketRightBoxOrders { get; set; }

		public DbSet<CustomerField> CustomerFields { get; set; }
		public DbSet<CustomerFieldData> CustomerFieldData { get; set; }
		public DbSet<CustomerFieldItem> CustomerFieldItems { get; set; }
		public DbSet<CustomerGridColumn> CustomerGridColumns { get; set; }

		public DbSet<UserField> UserFields { get; set; }
		public DbSet<UserFieldItem> UserFieldItems { get; set; }
		public DbSet<UserFieldData> UserFieldData { get; set; }

		public DbSet<ChatProfile> ChatProfiles { get; set; }
		public DbSet<ChatProfileText> ChatProfileTexts { get; set; }
		public DbSet<ChatProfileOperator> ChatProfileOperators { get; set; }
		public DbSet<ChatProfileCustomFormField> ChatProfileCustomFormFields { get; set; }
		public DbSet<ChatProfileCustomFormFieldLocalization> ChatProfileCustomFormFieldLocalizations { get; set; }
		public DbSet<ChatSession> ChatSessions { get; set; }
		public DbSet<ChatGuestSession> ChatGuestSessions { get; set; }
		public DbSet<ChatFacebookSession> ChatFacebookSessions { get; set; }
		public DbSet<ChatMessengerSession> ChatMessengerSessions { get; set; }
		public DbSet<ChatMessengerGroupSession> ChatMessengerGroupSessions { get; set; }
		public DbSet<ChatMessengerPeerSession> ChatMessengerPeerSessions { get; set; }
		public DbSet<ChatMessengerUserSession> ChatMessengerUserSessions { get; set; }
		public DbSet<ChatMessengerUserSettings> ChatMessengerUserSettings { get; set; }
		public DbSet<ChatMessengerUser> ChatMessengerUsers { get; set; }
		public DbSet<ChatForm> ChatForms { get; set; }
		public DbSet<ChatFormCustomValue> ChatFormCustomValues { get; set; }
		public DbSet<ChatProfileAutomationAction> ChatProfileAutomationActions { get; set; }
		public DbSet<ChatProfileFacebookPage> ChatProfileFacebookPages { get; set; }
		public DbSet<ChatProfileAutomation> ChatProfileAutomationEvents { get; set; }
		public DbSet<ChatProfileAutomationEventCondition> ChatProfileAutomationEventConditions { get; set; }
		public DbSet<ChatProfileAutomationEventConditionValue> ChatProfileAutomationEventConditionValues { get; set; }
		public DbSet<ChatConnection> ChatConnections { get; set; }
		public DbSet<ChatSessionInTicket> ChatSessionInTickets { get; set; }
		public DbSet<ChatProfileAnswer> ChatProfileAnswers { get; set; }
		public DbSet<ChatProfileBotConfiguration> ChatProfileBotConfigurations { get; set; }
		public DbSet<ChatOfflineFormSending> ChatOfflineFormSendings { get; set; }

		public DbSet<CallSession> CallSessions { get; set; }

		public DbSet<UserDisplayFormField> UserDisplayFormFields { get; set; }
		public DbSet<SubmitterBoxField> SubmitterBoxFields { get; set; }
		public DbSet<UserOperatorRoleDisplayFormField> UserOperatorRoleDisplayFormFields { get; set; }
		public DbSet<UserSimpleRoleDisplayFormField> UserSimpleRoleDisplayFormFields { get; set; }
		public DbSet<CallUserBoxField> CallUserBoxFields { get; set; }

		public DbSet<GalsabexPackage> GalsabexPackages { get; set; }

		public DbSet<CallField> CallFields { get; set; }
		public DbSet<CallFieldItem> CallFieldItems { get; set; }
		public DbSet<CallFieldData> CallFieldData { get; set; }

		public DbSet<Category> Categories { get; set; }
		public DbSet<CategoryItem> CategoryItems { get; set; }

		public DbSet<TicketCondition> TicketConditions { get; set; }

		public DbSet<AutomaticTicketAssignment> AutomaticTicketAssignments { get; set; }
		public DbSet<AutomaticTicketAssignmentCondition> AutomaticTicketAssignmentConditions { get; set; }
		public DbSet<AutomaticTicketAssignmentLog> AutomaticTicketAssignmentLogs { get; set; }

		public DbSet<Skill> Skills { get; set; }
		public DbSet<UserSkill>UsersSkills { get; set; }

		public DbSet<AutomationEventSchedulerRun> AutomationEventSchedulerRuns { get; set; }

		public DbSet<EmailBlackListItem> EmailBlackListItems { get; set; }
		public DbSet<EmailBlackListLog> EmailBlackListLogs { get; set; }

		public DbSet<SupportCentreArea> SupportCentreAreas { get; set; }
		public DbSet<SupportCentreAreaResource> SupportCentreAreaResources { get; set; }
		public DbSet<SupportCentreCategory> SupportCentreCategories { get; set; }
		public DbSet<SupportCentreCategoryResource> SupportCentreCategoryResources { get; set; }
		public DbSet<SupportCentreArticle> SupportCentreArticles { get; set; }
		public DbSet<SupportCentreArticleResource> SupportCentreArticleResources { get; set; }

		public DbSet<CallDashboard> CallDashboard { get; set; }
		public DbSet<CallDashboardItem> CallDashboardItem { get; set; }
		public DbSet<ViewGroup> ViewGroups { get; set; }
		public DbSet<ViewGroupUser> ViewGroupUsers { get; set; }

		public DbSet<SmtpServer> SmtpServers { get; set; }

		public DbSet<Iframe> Iframes { get; set; }

		public DbSet<CustomerGroup> CustomerGroups { get; set; }

		public DbSet<Activity> Activities { get; set; }
		public DbSet<ActivitySpecificPrice> ActivitySpecificPrices { get; set; }

		public DbSet<TrackTimeGroup> TrackTimeGroups { get; set; }

		public DbSet<StopWatch> StopWatches { get; set; }

		public DbSet<UserSignature> UserSignatures { get; set; }

		public DbSet<IpBlackList> IpBlackLists { get; set; }
		public DbSet<IpWhiteListApi> IpWhiteListApis { get; set; }

		public DbSet<PasswordChangeLog> PasswordChangeLogs { get; set; }
		public DbSet<AgendaTransferLog> AgendaTransferLogs { get; set; }

		public DbSet<OperatorGroupAccessToCustomerGroup> OperatorsAccessToCustomerGroups { get; set; }

		public DbSet<TrackTimeRecordsPrintSchema> TrackTimeRecordsPrintSchemas { get; set; }

		public DbSet<Portal> Portals { get; set; }
		public DbSet<PortalSpace> PortalSpaces { get; set; }
		public DbSet<PortalCategory> PortalCategories { get; set; }
		public DbSet<PortalItemPortalCategory> PortalItemsPortalCategories { get; set; }
		public DbSet<PortalItemUserClickCounter> PortalItemUserClickCounters { get; set; }
		public DbSet<PortalLanguage> PortalLanguages { get; set; }

		public DbSet<WebHookQueueItem> WebHookQueueItems { get; set; }

		public DbSet<NotificationEmailFilterEmailDomain> NotificationEmailFilterEmailDomains { get; set; }

		public DbSet<ProductItem> ProductItems { get; set; }
		public DbSet<Product> Products { get; set; }
		public DbSet<ProductCategory> ProductCategories { get; set; }
		public DbSet<ProductField> ProductFields { get; set; }
		public DbSet<ProductFieldData> ProductFieldData { get; set; }
		public DbSet<ProductFieldItem> ProductFieldItems { get; set; }

		public DbSet<CallGridColumn> CallGridColumns { get; set; }


		/// <summary>
		/// The "name=" form makes EF look up exactly this connection string name in the application
		/// configuration and throw if it is missing, instead of falling back to a database named by
		/// convention.
		/// </summary>
		public RequestorDBContext()
			: base("name=Requestor.Infrastructure.Repository.EF.RequestorDBContext")
		{
			// 2 minutes of timeout instead of 30 seconds (default)
			((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 2 * 60;

			// Normalization happens twice, once for the check and once for the SQL text, and both
			// use Trim then ToUpperInvariant, so the text that is sent is the one that was
			// checked.
			if (TransactionIsolationLevel != null && AllowedIsolationLevels.Contains(TransactionIsolationLevel.Trim().ToUpperInvariant()))
			{
				// Only one of the fixed strings in AllowedIsolationLevels can reach this SQL text,
				// because the same normalized value was just matched against that list. For
				// example, " snapshot " becomes "SET TRANSACTION ISOLATION LEVEL SNAPSHOT;".
				// The connection is opened here and stays open for the context's lifetime, so the
				// setting applies to every later command of this context.
				Database.Connection.Open();
				// With SNAPSHOT the database must also allow snapshot isolation, or queries run
				// under it will fail.
				Database.ExecuteSqlCommand(String.Format("SET TRANSACTION ISOLATION LEVEL {0};", RequestorDBContext.TransactionIsolationLevel.Trim().ToUpperInvariant()));
			}
		}

		/// <summary>
		/// EF calls this once per context type when it first builds the model, then caches the
		/// model. Edits here only take effect in a new process, and must be matched by a migration,
		/// because the initializer below migrates to the latest migration and not to this model.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{

			// Registered for RequestorDBContext with useSuppliedContext set to true, so the
			// migrator runs on the context instance being initialized, with its connection and the
			// settings the constructor applied, rather than creating a new one.
			Database.SetInitializer(new MigrateDatabaseToLatestVersion<RequestorDBContext, Migrations.Configuration>(useSuppliedContext: true));

			// For every property carrying CaseSensitiveAttribute, a column annotation named
			// "CaseSensitive" is written with the attribute's IsEnabled value, so it is stored in
			// the model and shows up in migration operations. Single throws if a property carries
			// more than one such attribute.
			modelBuilder.Conventions.Add(new AttributeToColumnAnnotationConvention<CaseSensitiveAttribute, bool>("CaseSensitive", (property, attributes) => attributes.Single().IsEnabled));

			// Runs the Identity mapping for users, roles, logins, claims and user roles. It comes
			// after the convention is added so that the convention also covers the Identity
			// entities, and before the fluent calls below so that those calls override base
			// settings for the same properties.
			base.OnModelCreating(modelBuilder);

			// TicketTo must be present, has no inverse collection and does not cascade. Deleting a
			// Ticket that is still referenced through TicketIdTo is rejected by the database until
			// those TicketRelatedTicket rows are removed.
			modelBuilder.Entity<TicketRelatedTicket>().HasRequired(e => e.TicketTo).WithMany().HasForeignKey(e => e.TicketIdTo).WillCascadeOnDelete(false);
			// Optional link with cascade on. Deleting a ticket deletes its notifications, while
			// notifications with a null TicketId are unaffected.
			modelBuilder.Entity<Notification>().HasOptional(e => e.Ticket).WithMany().HasForeignKey(e => e.TicketId).WillCascadeOnDelete(true);

			// Two separate one-to-many links between the same pair of types. A relationship row
			// with ConfigurationItemFromId 5 and ConfigurationItemToId 9 shows up in item 5's
			// ConfigurationItemRelationships here, and in item 9's ConfigurationItemRelationships1
			// through the next line.
			modelBuilder.Entity<ConfigurationItem>().HasMany(mn => mn.ConfigurationItemRelationships).WithRequired(s => s.ConfigurationItemFrom).HasForeignKey(f => f.ConfigurationItemFromId);
			// The "to" side of the same relationship rows; both ends are required, so a
			// relationship cannot be saved without both items.
			modelBuilder.Entity<ConfigurationItem>().HasMany(mn => mn.ConfigurationItemRelationships1).WithRequired(s => s.ConfigurationItemTo).HasForeignKey(f => f.ConfigurationItemToId);

			// A self-referencing many-to-many with no inverse, stored in a join table EF names by
			// convention. The link runs one way: if article A lists B in Articles, B's Articles
			// does not list A unless it is added separately.
			modelBuilder.Entity<KbArticle>().HasMany(m => m.Articles).WithMany();

			// A self-referencing many-to-many in CustomFormFieldItemDefaults. The left key belongs
			// to the item whose CustomFormFieldItemSourceDefaults is configured, so a row with
			// TargetId 7 and SourceId 3 puts item 3 in item 7's CustomFormFieldItemSourceDefaults
			// and item 7 in item 3's CustomFormFieldItemTargetDefaults.
			modelBuilder.Entity<CustomFormFieldItem>().HasMany(m => m.CustomFormFieldItemSourceDefaults).WithMany(m => m.CustomFormFieldItemTargetDefaults).Map(m => { m.MapLeftKey("CustomFormFieldItemTargetId"); m.MapRightKey("CustomFormFieldItemSourceId"); m.ToTable("CustomFormFieldItemDefaults"); });


			// This join table is separate from the ServiceOperatorGroup entity exposed by
			// ServiceOperatorGroups. Adding an operator group to Service.OperatorGroups writes
			// only ServiceOperatorGroupsForSubmit and does not create or change
			// ServiceOperatorGroup rows.
			modelBuilder.Entity<Service>().HasMany(m => m.OperatorGroups).WithMany(m => m.Services).Map(m => { m.ToTable("ServiceOperatorGroupsForSubmit"); });


			// Departments and work positions use two different join tables, so one configuration
			// item can be linked to a node as a department without being linked as a work
			// position, and the reverse.
			modelBuilder.Entity<CompanyOrganizationNode>().HasMany(mn => mn.DepartmentsConfigurationItems).WithMany(mn => mn.Departments).Map(m => { m.ToTable("CompanyOrganizationNodeConfigurationItemForDepartments"); });
			modelBuilder.Entity<CompanyOrganizationNode>().HasMany(mn => mn.WorkPositionsConfigurationItems).WithMany(mn => mn.WorkPositions).Map(m => { m.ToTable("CompanyOrganizationNodeConfigurationItemForWorkPositions"); });

			/// Id of user is a concatenation origin, szurname, userName which can be big (approx limit 180 chars)

			modelBuilder.Entity<User>().Property(p => p.Id).HasColumnType("varchar").HasMaxLength(184);

			// A required one-to-one where User is the principal, so UserDetail's key is also its
			// foreign key to User. A User being added must come with its UserDetail, or the save
			// fails on the required relationship.
			modelBuilder.Entity<User>().HasRequired(s => s.UserDetail).WithRequiredPrincipal(ad => ad.User);

			// Non-null and at most 256 characters; this property is also compared in
			// ValidateEntity below.
			modelBuilder.Entity<User>().Property(x => x.UserName).HasMaxLength(256).IsRequired();

			// index on given column which is easier than using the fluent equivalent
			modelBuilder.Entity<User>().Property(e => e.UserName).HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute()));
			// A plain IndexAttribute is unnamed and not unique, so this index speeds up lookups by
			// Email without forbidding duplicates. The UserName index on the previous line is
			// built the same way and replaces any "Index" annotation earlier configuration put on
			// that property, so the database accepts a repeated UserName; uniqueness per Domain is
			// enforced only by ValidateEntity.
			modelBuilder.Entity<User>().Property(e => e.Email).HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute()));
		}



		/// <summary>
		/// AspNetIdentity
		/// http://stackoverflow.com/questions/17755895/asp-net-identitydbcontext-with-code-first-and-without-web-forms
		/// </summary>
		protected override DbEntityValidationResult ValidateEntity(DbEntityEntry entityEntry, IDictionary<object, object> items)
		{
			// Starts from the base result, which covers attribute validation and the Identity
			// checks, and then only adjusts it for newly added users; every other state and entity
			// type returns it unchanged.
			var result = base.ValidateEntity(entityEntry, items);

			// Only inserts are re-checked here; modified users keep whatever the base validation
			// returned.
			if (entityEntry != null && entityEntry.State == EntityState.Added)
			{
				var user = entityEntry.Entity as User;

				if (user != null)
				{
					// default to asp.net identity validator.
					var errors = result.ValidationErrors.FirstOrDefault(err => err.ErrorMessage == string.Format("User name {0} is already taken.", user.UserName) && err.PropertyName == "User");
					if (errors != null) result.ValidationErrors.Remove(errors);

					// Queries the saved rows, so users added in the same SaveChanges call are not
					// seen by each other. Name and domain are compared in SQL, so case handling
					// follows the column collation. With ("jsmith", "A") stored, adding ("jsmith",
					// "B") passes, and adding ("jsmith", "A") fails.
					if (Users.Any(u => String.Equals(u.UserName, user.UserName) && String.Equals(u.Domain, user.Domain)))
					{
						// The added "Really." keeps this message different from the base one, so
						// the removal above never matches an error produced here.
						var error = new DbValidationError("User", string.Format(System.Globalization.CultureInfo.CurrentCulture, "User name {0} is already taken. Really.", user.UserName));

						// A new result carrying only this error, so any other validation errors
						// from the base result are dropped for this entity.
						return new DbEntityValidationResult(entityEntry, new List<DbValidationError>() { error });
					}
				}
			}

			// If the only base error was the removed duplicate-name one, this result is now valid
			// and the insert goes ahead.
			return result;
		}
	}
}
