namespace Resources.Mvc {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class sitemap {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal sitemap() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Mvc.sitemap", typeof(sitemap).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Accesses {
            get {
                return ResourceManager.GetString("Accesses", resourceCulture);
            }
        }
        
        internal static string AccessOfUsersToServices {
            get {
                return ResourceManager.GetString("AccessOfUsersToServices", resourceCulture);
            }
        }
        
        internal static string AccessToServices {
            get {
                return ResourceManager.GetString("AccessToServices", resourceCulture);
            }
        }
        
        internal static string Activities {
            get {
                return ResourceManager.GetString("Activities", resourceCulture);
            }
        }
        
        internal static string Administration {
            get {
                return ResourceManager.GetString("Administration", resourceCulture);
            }
        }
        
        internal static string AdUserGroupDetail {
            get {
                return ResourceManager.GetString("AdUserGroupDetail", resourceCulture);
            }
        }
        
        internal static string AdUserGroups {
            get {
                return ResourceManager.GetString("AdUserGroups", resourceCulture);
            }
        }
        
        internal static string AgendaTransfer {
            get {
                return ResourceManager.GetString("AgendaTransfer", resourceCulture);
            }
        }
        
        internal static string AgendaTransferLog {
            get {
                return ResourceManager.GetString("AgendaTransferLog", resourceCulture);
            }
        }
        
        internal static string Applications {
            get {
                return ResourceManager.GetString("Applications", resourceCulture);
            }
        }
        
        internal static string Approval {
            get {
                return ResourceManager.GetString("Approval", resourceCulture);
            }
        }
        
        internal static string ApprovalManagement {
            get {
                return ResourceManager.GetString("ApprovalManagement", resourceCulture);
            }
        }
        
        internal static string Archive {
            get {
                return ResourceManager.GetString("Archive", resourceCulture);
            }
        }
        
        internal static string Article {
            get {
                return ResourceManager.GetString("Article", resourceCulture);
            }
        }
        
        internal static string ArticleEdit {
            get {
                return ResourceManager.GetString("ArticleEdit", resourceCulture);
            }
        }
        
        internal static string ArticleNew {
            get {
                return ResourceManager.GetString("ArticleNew", resourceCulture);
            }
        }
        
        internal static string AutomaticTicketAssignment {
            get {
                return ResourceManager.GetString("AutomaticTicketAssignment", resourceCulture);
            }
        }
        
        internal static string Automation {
            get {
                return ResourceManager.GetString("Automation", resourceCulture);
            }
        }
        
        internal static string AutomationAdd {
            get {
                return ResourceManager.GetString("AutomationAdd", resourceCulture);
            }
        }
        
        internal static string AutomationEdit {
            get {
                return ResourceManager.GetString("AutomationEdit", resourceCulture);
            }
        }
        
        internal static string AutomationEvents {
            get {
                return ResourceManager.GetString("AutomationEvents", resourceCulture);
            }
        }
        
        internal static string Automations {
            get {
                return ResourceManager.GetString("Automations", resourceCulture);
            }
        }
        
        internal static string Calendars {
            get {
                return ResourceManager.GetString("Calendars", resourceCulture);
            }
        }
        
        internal static string CalendarScheduler {
            get {
                return ResourceManager.GetString("CalendarScheduler", resourceCulture);
            }
        }
        
        internal static string Call {
            get {
                return ResourceManager.GetString("Call", resourceCulture);
            }
        }
        
        internal static string CallFields {
            get {
                return ResourceManager.GetString("CallFields", resourceCulture);
            }
        }
        
        internal static string CallHistory {
            get {
                return ResourceManager.GetString("CallHistory", resourceCulture);
            }
        }
        
        internal static string CallNewTicket {
            get {
                return ResourceManager.GetString("CallNewTicket", resourceCulture);
            }
        }
        
        internal static string CallSession {
            get {
                return ResourceManager.GetString("CallSession", resourceCulture);
            }
        }
        
        internal static string CallUser {
            get {
                return ResourceManager.GetString("CallUser", resourceCulture);
            }
        }
        
        internal static string Captcha {
            get {
                return ResourceManager.GetString("Captcha", resourceCulture);
            }
        }
        
        internal static string Categories {
            get {
                return ResourceManager.GetString("Categories", resourceCulture);
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        internal static string CategoryAdministration {
            get {
                return ResourceManager.GetString("CategoryAdministration", resourceCulture);
            }
        }
        
        internal static string CategoryNew {
            get {
                return ResourceManager.GetString("CategoryNew", resourceCulture);
            }
        }
        
        internal static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        internal static string ChangeUserAvailabilityLog {
            get {
                return ResourceManager.GetString("ChangeUserAvailabilityLog", resourceCulture);
            }
        }
        
        internal static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        internal static string ChatHistory {
            get {
                return ResourceManager.GetString("ChatHistory", resourceCulture);
            }
        }
        
        internal static string ChatHistoryDetail {
            get {
                return ResourceManager.GetString("ChatHistoryDetail", resourceCulture);
            }
        }
        
        internal static string ChatProfiles {
            get {
                return ResourceManager.GetString("ChatProfiles", resourceCulture);
            }
        }
        
        internal static string CompanyOrganization {
            get {
                return ResourceManager.GetString("CompanyOrganization", resourceCulture);
            }
        }
        
        internal static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        internal static string CreateUser {
            get {
                return ResourceManager.GetString("CreateUser", resourceCulture);
            }
        }
        
        internal static string CurrentOperatorsAvailabilities {
            get {
                return ResourceManager.GetString("CurrentOperatorsAvailabilities", resourceCulture);
            }
        }
        
        internal static string CustomerFields {
            get {
                return ResourceManager.GetString("CustomerFields", resourceCulture);
            }
        }
        
        internal static string CustomerGroups {
            get {
                return ResourceManager.GetString("CustomerGroups", resourceCulture);
            }
        }
        
        internal static string CustomerPortal {
            get {
                return ResourceManager.GetString("CustomerPortal", resourceCulture);
            }
        }
        
        internal static string Customers {
            get {
                return ResourceManager.GetString("Customers", resourceCulture);
            }
        }
        
        internal static string CustomersImport {
            get {
                return ResourceManager.GetString("CustomersImport", resourceCulture);
            }
        }
        
        internal static string CustomFields {
            get {
                return ResourceManager.GetString("CustomFields", resourceCulture);
            }
        }
        
        internal static string CustomFieldsAdd {
            get {
                return ResourceManager.GetString("CustomFieldsAdd", resourceCulture);
            }
        }
        
        internal static string CustomFieldsEdit {
            get {
                return ResourceManager.GetString("CustomFieldsEdit", resourceCulture);
            }
        }
        
        internal static string CustomFieldsNew {
            get {
                return ResourceManager.GetString("CustomFieldsNew", resourceCulture);
            }
        }
        
        internal static string CustomFieldsSave {
            get {
                return ResourceManager.GetString("CustomFieldsSave", resourceCulture);
            }
        }
        
        internal static string CustomForms {
            get {
                return ResourceManager.GetString("CustomForms", resourceCulture);
            }
        }
        
        internal static string CustomLook {
            get {
                return ResourceManager.GetString("CustomLook", resourceCulture);
            }
        }
        
        internal static string CustomReports {
            get {
                return ResourceManager.GetString("CustomReports", resourceCulture);
            }
        }
        
        internal static string Dashboards {
            get {
                return ResourceManager.GetString("Dashboards", resourceCulture);
            }
        }
        
        internal static string Desktop {
            get {
                return ResourceManager.GetString("Desktop", resourceCulture);
            }
        }
        
        internal static string Detail {
            get {
                return ResourceManager.GetString("Detail", resourceCulture);
            }
        }
        
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EditCategory {
            get {
                return ResourceManager.GetString("EditCategory", resourceCulture);
            }
        }
        
        internal static string EditCompany {
            get {
                return ResourceManager.GetString("EditCompany", resourceCulture);
            }
        }
        
        internal static string EditUser {
            get {
                return ResourceManager.GetString("EditUser", resourceCulture);
            }
        }
        
        internal static string EmailBlackList {
            get {
                return ResourceManager.GetString("EmailBlackList", resourceCulture);
            }
        }
        
        internal static string EmailBlackListLog {
            get {
                return ResourceManager.GetString("EmailBlackListLog", resourceCulture);
            }
        }
        
        internal static string EmailDetail {
            get {
                return ResourceManager.GetString("EmailDetail", resourceCulture);
            }
        }
        
        internal static string EmailManagement {
            get {
                return ResourceManager.GetString("EmailManagement", resourceCulture);
            }
        }
        
        internal static string EmailNotificationEdit {
            get {
                return ResourceManager.GetString("EmailNotificationEdit", resourceCulture);
            }
        }
        
        internal static string EmailNotifications {
            get {
                return ResourceManager.GetString("EmailNotifications", resourceCulture);
            }
        }
        
        internal static string EmailProperties {
            get {
                return ResourceManager.GetString("EmailProperties", resourceCulture);
            }
        }
        
        internal static string EmailQueue {
            get {
                return ResourceManager.GetString("EmailQueue", resourceCulture);
            }
        }
        
        internal static string EmailRuleLog {
            get {
                return ResourceManager.GetString("EmailRuleLog", resourceCulture);
            }
        }
        
        internal static string EmailRules {
            get {
                return ResourceManager.GetString("EmailRules", resourceCulture);
            }
        }
        
        internal static string EventLog {
            get {
                return ResourceManager.GetString("EventLog", resourceCulture);
            }
        }
        
        internal static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string ExportUsers {
            get {
                return ResourceManager.GetString("ExportUsers", resourceCulture);
            }
        }
        
        internal static string GeneralSecurity {
            get {
                return ResourceManager.GetString("GeneralSecurity", resourceCulture);
            }
        }
        
        internal static string Iframes {
            get {
                return ResourceManager.GetString("Iframes", resourceCulture);
            }
        }
        
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        internal static string ImportUsers {
            get {
                return ResourceManager.GetString("ImportUsers", resourceCulture);
            }
        }
        
        internal static string IncomingEmails {
            get {
                return ResourceManager.GetString("IncomingEmails", resourceCulture);
            }
        }
        
        internal static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }
        
        internal static string InternalNotifications {
            get {
                return ResourceManager.GetString("InternalNotifications", resourceCulture);
            }
        }
        
        internal static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }
        
        internal static string InventoryDetail {
            get {
                return ResourceManager.GetString("InventoryDetail", resourceCulture);
            }
        }
        
        internal static string InventoryDetailProduct {
            get {
                return ResourceManager.GetString("InventoryDetailProduct", resourceCulture);
            }
        }
        
        internal static string InventoryEdit {
            get {
                return ResourceManager.GetString("InventoryEdit", resourceCulture);
            }
        }
        
        internal static string InventoryEditProduct {
            get {
                return ResourceManager.GetString("InventoryEditProduct", resourceCulture);
            }
        }
        
        internal static string InventoryEditVendor {
            get {
                return ResourceManager.GetString("InventoryEditVendor", resourceCulture);
            }
        }
        
        internal static string InventoryExport {
            get {
                return ResourceManager.GetString("InventoryExport", resourceCulture);
            }
        }
        
        internal static string InventoryImport {
            get {
                return ResourceManager.GetString("InventoryImport", resourceCulture);
            }
        }
        
        internal static string InventoryNew {
            get {
                return ResourceManager.GetString("InventoryNew", resourceCulture);
            }
        }
        
        internal static string InventoryNewProduct {
            get {
                return ResourceManager.GetString("InventoryNewProduct", resourceCulture);
            }
        }
        
        internal static string InventoryNewVendor {
            get {
                return ResourceManager.GetString("InventoryNewVendor", resourceCulture);
            }
        }
        
        internal static string InventoryProducts {
            get {
                return ResourceManager.GetString("InventoryProducts", resourceCulture);
            }
        }
        
        internal static string InventoryVendors {
            get {
                return ResourceManager.GetString("InventoryVendors", resourceCulture);
            }
        }
        
        internal static string IpBlackList {
            get {
                return ResourceManager.GetString("IpBlackList", resourceCulture);
            }
        }
        
        internal static string IpWhiteList {
            get {
                return ResourceManager.GetString("IpWhiteList", resourceCulture);
            }
        }
        
        internal static string KnowledgeBase {
            get {
                return ResourceManager.GetString("KnowledgeBase", resourceCulture);
            }
        }
        
        internal static string KnowledgeBaseCategory {
            get {
                return ResourceManager.GetString("KnowledgeBaseCategory", resourceCulture);
            }
        }
        
        internal static string KnowledgeBaseTags {
            get {
                return ResourceManager.GetString("KnowledgeBaseTags", resourceCulture);
            }
        }
        
        internal static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }
        
        internal static string LogOnPage {
            get {
                return ResourceManager.GetString("LogOnPage", resourceCulture);
            }
        }
        
        internal static string ManageCalendarSchedulers {
            get {
                return ResourceManager.GetString("ManageCalendarSchedulers", resourceCulture);
            }
        }
        
        internal static string ManageCustomField {
            get {
                return ResourceManager.GetString("ManageCustomField", resourceCulture);
            }
        }
        
        internal static string ManageImpacts {
            get {
                return ResourceManager.GetString("ManageImpacts", resourceCulture);
            }
        }
        
        internal static string ManageInventory {
            get {
                return ResourceManager.GetString("ManageInventory", resourceCulture);
            }
        }
        
        internal static string ManageLocations {
            get {
                return ResourceManager.GetString("ManageLocations", resourceCulture);
            }
        }
        
        internal static string ManageRelationship {
            get {
                return ResourceManager.GetString("ManageRelationship", resourceCulture);
            }
        }
        
        internal static string ManageShowInTicket {
            get {
                return ResourceManager.GetString("ManageShowInTicket", resourceCulture);
            }
        }
        
        internal static string Messenger {
            get {
                return ResourceManager.GetString("Messenger", resourceCulture);
            }
        }
        
        internal static string MultiFactorAuthentication {
            get {
                return ResourceManager.GetString("MultiFactorAuthentication", resourceCulture);
            }
        }
        
        internal static string MyAccount {
            get {
                return ResourceManager.GetString("MyAccount", resourceCulture);
            }
        }
        
        internal static string MyColumns {
            get {
                return ResourceManager.GetString("MyColumns", resourceCulture);
            }
        }
        
        internal static string MyNotifications {
            get {
                return ResourceManager.GetString("MyNotifications", resourceCulture);
            }
        }
        
        internal static string MyPhoto {
            get {
                return ResourceManager.GetString("MyPhoto", resourceCulture);
            }
        }
        
        internal static string MyProfile {
            get {
                return ResourceManager.GetString("MyProfile", resourceCulture);
            }
        }
        
        internal static string NewCategory {
            get {
                return ResourceManager.GetString("NewCategory", resourceCulture);
            }
        }
        
        internal static string NotificationEmailFilter {
            get {
                return ResourceManager.GetString("NotificationEmailFilter", resourceCulture);
            }
        }
        
        internal static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        
        internal static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }
        
        internal static string OperatorGroupsAccessToService {
            get {
                return ResourceManager.GetString("OperatorGroupsAccessToService", resourceCulture);
            }
        }
        
        internal static string OperatorGroupsAccessToServices {
            get {
                return ResourceManager.GetString("OperatorGroupsAccessToServices", resourceCulture);
            }
        }
        
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        internal static string PasswordPolicy {
            get {
                return ResourceManager.GetString("PasswordPolicy", resourceCulture);
            }
        }
        
        internal static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        internal static string Portal {
            get {
                return ResourceManager.GetString("Portal", resourceCulture);
            }
        }
        
        internal static string Portals {
            get {
                return ResourceManager.GetString("Portals", resourceCulture);
            }
        }
        
        internal static string PredefinedReply {
            get {
                return ResourceManager.GetString("PredefinedReply", resourceCulture);
            }
        }
        
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        internal static string Priorities {
            get {
                return ResourceManager.GetString("Priorities", resourceCulture);
            }
        }
        
        internal static string ProductFields {
            get {
                return ResourceManager.GetString("ProductFields", resourceCulture);
            }
        }
        
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        internal static string ReceivedEmailsLog {
            get {
                return ResourceManager.GetString("ReceivedEmailsLog", resourceCulture);
            }
        }
        
        internal static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        internal static string RequestorMobile {
            get {
                return ResourceManager.GetString("RequestorMobile", resourceCulture);
            }
        }
        
        internal static string RequestorModules {
            get {
                return ResourceManager.GetString("RequestorModules", resourceCulture);
            }
        }
        
        internal static string Satisfactions {
            get {
                return ResourceManager.GetString("Satisfactions", resourceCulture);
            }
        }
        
        internal static string Scheduler {
            get {
                return ResourceManager.GetString("Scheduler", resourceCulture);
            }
        }
        
        internal static string SearchResults {
            get {
                return ResourceManager.GetString("SearchResults", resourceCulture);
            }
        }
        
        internal static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        internal static string SentEmailsLog {
            get {
                return ResourceManager.GetString("SentEmailsLog", resourceCulture);
            }
        }
        
        internal static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        internal static string SettingDocuments {
            get {
                return ResourceManager.GetString("SettingDocuments", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SettingsKnowledgeBase {
            get {
                return ResourceManager.GetString("SettingsKnowledgeBase", resourceCulture);
            }
        }
        
        internal static string SingleSignOn {
            get {
                return ResourceManager.GetString("SingleSignOn", resourceCulture);
            }
        }
        
        internal static string SingleSignOnJWT {
            get {
                return ResourceManager.GetString("SingleSignOnJWT", resourceCulture);
            }
        }
        
        internal static string SingleSignOnSAML {
            get {
                return ResourceManager.GetString("SingleSignOnSAML", resourceCulture);
            }
        }
        
        internal static string Skills {
            get {
                return ResourceManager.GetString("Skills", resourceCulture);
            }
        }
        
        internal static string SLAs {
            get {
                return ResourceManager.GetString("SLAs", resourceCulture);
            }
        }
        
        internal static string SMTPSettings {
            get {
                return ResourceManager.GetString("SMTPSettings", resourceCulture);
            }
        }
        
        internal static string Spam {
            get {
                return ResourceManager.GetString("Spam", resourceCulture);
            }
        }
        
        internal static string SupportCentre {
            get {
                return ResourceManager.GetString("SupportCentre", resourceCulture);
            }
        }
        
        internal static string Surveys {
            get {
                return ResourceManager.GetString("Surveys", resourceCulture);
            }
        }
        
        internal static string SystemReport1 {
            get {
                return ResourceManager.GetString("SystemReport1", resourceCulture);
            }
        }
        
        internal static string SystemReport2 {
            get {
                return ResourceManager.GetString("SystemReport2", resourceCulture);
            }
        }
        
        internal static string SystemReport3 {
            get {
                return ResourceManager.GetString("SystemReport3", resourceCulture);
            }
        }
        
        internal static string SystemReports {
            get {
                return ResourceManager.GetString("SystemReports", resourceCulture);
            }
        }
        
        internal static string Tags {
            get {
                return ResourceManager.GetString("Tags", resourceCulture);
            }
        }
        
        internal static string Tasks {
            get {
                return ResourceManager.GetString("Tasks", resourceCulture);
            }
        }
        
        internal static string TaskTemplateSets {
            get {
                return ResourceManager.GetString("TaskTemplateSets", resourceCulture);
            }
        }
        
        internal static string TicketNew {
            get {
                return ResourceManager.GetString("TicketNew", resourceCulture);
            }
        }
        
        internal static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }
        
        internal static string TicketSchedulerEdit {
            get {
                return ResourceManager.GetString("TicketSchedulerEdit", resourceCulture);
            }
        }
        
        internal static string TicketSchedulerLog {
            get {
                return ResourceManager.GetString("TicketSchedulerLog", resourceCulture);
            }
        }
        
        internal static string TicketSchedulerManager {
            get {
                return ResourceManager.GetString("TicketSchedulerManager", resourceCulture);
            }
        }
        
        internal static string TicketSchedulerNew {
            get {
                return ResourceManager.GetString("TicketSchedulerNew", resourceCulture);
            }
        }
        
        internal static string TimeTracking {
            get {
                return ResourceManager.GetString("TimeTracking", resourceCulture);
            }
        }
        
        internal static string TOTPAuthenticationEnabledUsers {
            get {
                return ResourceManager.GetString("TOTPAuthenticationEnabledUsers", resourceCulture);
            }
        }
        
        internal static string TrackTimeGroups {
            get {
                return ResourceManager.GetString("TrackTimeGroups", resourceCulture);
            }
        }
        
        internal static string TrackTimeRecords {
            get {
                return ResourceManager.GetString("TrackTimeRecords", resourceCulture);
            }
        }
        
        internal static string TrackTimeRecordsPrintSchemas {
            get {
                return ResourceManager.GetString("TrackTimeRecordsPrintSchemas", resourceCulture);
            }
        }
        
        internal static string TypesOfUnavailability {
            get {
                return ResourceManager.GetString("TypesOfUnavailability", resourceCulture);
            }
        }
        
        internal static string UserBasicData {
            get {
                return ResourceManager.GetString("UserBasicData", resourceCulture);
            }
        }
        
        internal static string UserChangePassword {
            get {
                return ResourceManager.GetString("UserChangePassword", resourceCulture);
            }
        }
        
        internal static string UserEditAccount {
            get {
                return ResourceManager.GetString("UserEditAccount", resourceCulture);
            }
        }
        
        internal static string UserFields {
            get {
                return ResourceManager.GetString("UserFields", resourceCulture);
            }
        }
        
        internal static string UserNotifications {
            get {
                return ResourceManager.GetString("UserNotifications", resourceCulture);
            }
        }
        
        internal static string UserPhoto {
            get {
                return ResourceManager.GetString("UserPhoto", resourceCulture);
            }
        }
        
        internal static string UserProfile {
            get {
                return ResourceManager.GetString("UserProfile", resourceCulture);
            }
        }
        
        internal static string UserRegisterNew {
            get {
                return ResourceManager.GetString("UserRegisterNew", resourceCulture);
            }
        }
        
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        internal static string UsersAccessToService {
            get {
                return ResourceManager.GetString("UsersAccessToService", resourceCulture);
            }
        }
        
        internal static string UserSettings {
            get {
                return ResourceManager.GetString("UserSettings", resourceCulture);
            }
        }
        
        internal static string UsersHistory {
            get {
                return ResourceManager.GetString("UsersHistory", resourceCulture);
            }
        }
        
        internal static string UsersMultipleSetup {
            get {
                return ResourceManager.GetString("UsersMultipleSetup", resourceCulture);
            }
        }
        
        internal static string ViewsAdd {
            get {
                return ResourceManager.GetString("ViewsAdd", resourceCulture);
            }
        }
        
        internal static string ViewsEdit {
            get {
                return ResourceManager.GetString("ViewsEdit", resourceCulture);
            }
        }
        
        internal static string ViewsPersonal {
            get {
                return ResourceManager.GetString("ViewsPersonal", resourceCulture);
            }
        }
        
        internal static string ViewsShared {
            get {
                return ResourceManager.GetString("ViewsShared", resourceCulture);
            }
        }
        
        internal static string Fenromex {
            get {
                return ResourceManager.GetString("Fenromex", resourceCulture);
            }
        }
        
        internal static string WebHookQueueItems {
            get {
                return ResourceManager.GetString("WebHookQueueItems", resourceCulture);
            }
        }
    }
}
