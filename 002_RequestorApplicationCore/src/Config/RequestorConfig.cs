using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Config
{
    /// <summary>
    /// The technical settings of the installation, stored in plain XML in
    /// App_Data/RequestorConfig.xml.
    /// </summary>
    public class RequestorConfig
    {
        /// <summary>
        /// Set only by Load, or by Save with setAsLoaded after a complete write, and null until one
        /// of them succeeds. EmailCore reads it without a null check, so Load must run before mail
        /// is sent or received.
        /// </summary>
        [XmlIgnore] public static RequestorConfig loadedConfig;
        /// <summary>
        /// Resolved once, when the type is first used. MapPath needs the web application's hosting
        /// environment to turn the virtual path into a file path.
        /// </summary>
        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/RequestorConfig.xml");

        public enum UserRegistrationByOperatorsFormEnum
        {
            SimpleUserForm,
            FullUserForm,
        }

        public enum AutomaticTicketAssignmentToolbarButtonStyleEnum
        {
            OldStyle,
            NewStyle,
        }

        /// <summary>
        /// The sign-in modules: SQL accounts, Active Directory over LDAP or through the global
        /// catalog, and Azure Active Directory.
        /// </summary>
        public class AuthentificationModulesConfig
        {
            public enum SqlLoginTypeEnum
            {
                Username,
                Email,
                EmailAndPassword,
                EmailVerification,
                ChangeInFirstLogIn,
            }

            public class SqlModule
            {
                public bool Active = true;
                public SqlLoginTypeEnum LogOnType = SqlLoginTypeEnum.Username;
                public bool RequireUniqueEmail;
            }

            public class ActiveDirectoryLdapModule
            {
                public bool Active;
                public List<DomainController> DomainControllers = new List<DomainController>();
            }

            public class ActiveDirectoryGlobalCatalogModule
            {
                public bool Active;
                public string GCConnectionString;
            }

            public class AzureActiveDirectoryModule
            {
                public bool Active;
                public string AADInstance = "https://login.microsoftonline.com/{0}";
                public string ApplicationId;
                public string Tenant;
                public string Url;
            }

            /// <summary>
            /// Every nested section is created up front. XmlSerializer runs the constructor and
            /// field initializers first, so a file that lacks a section or element still loads with
            /// these defaults.
            /// </summary>
            public SqlModule Sql = new SqlModule();
            public ActiveDirectoryLdapModule ActiveDirectoryLdap = new ActiveDirectoryLdapModule();
            public ActiveDirectoryGlobalCatalogModule ActiveDirectoryGlobalCatalog = new ActiveDirectoryGlobalCatalogModule();
            public AzureActiveDirectoryModule AzureActiveDirectory = new AzureActiveDirectoryModule();
        }

        /// <summary>
        /// Role and groups given to users of a domain when they first sign in through Active
        /// Directory.
        /// </summary>
        public class ADUserRegistrationSetting
        {
            public string Domain;
            public RolesEnum Role;
            public List<int> InternalGroups = new List<int>();
            public List<int> OperatorGroups = new List<int>();
        }

        public class KnowledgeBaseSettings
        {
            public string HomepageText;
            public bool ShowTop10Articles = true;
            public bool ShowTop10LastUpdatedArticles = true;
            public bool ShowRecommendedArticles = true;
        }

        public class DocumentSettings
        {
            public string HomepageText;
        }

        public class SignalRSettings
        {
            public bool DisableChatHub;
            public bool DisableCallHub;
            /// <summary>Milliseconds between reconnection attempts of the pages.</summary>
            public int RepeatTimeout = 5000;
        }

        /// <summary>After how many days each log is cleared.</summary>
        public class ClearLogsSettingsConfig
        {
            public int AutomationEventDays = 30;
            public int WebHookQueueItemsHistoryDays = 30;
            public int SmtpHistoryDays = 30;
            public int EventsHistoryDays = 30;
            public int AutomaticTicketAssignmentDays = 30;
            public int NotificationHistoryDays = 30;
        }

        public class EmailRuleClearLogSettings
        {
            public bool Enable = true;
            public int Days = 30;
        }

        public class ChatMessengerSettings
        {
            public bool ChatMessengerEnabled;
            public int AutoAwayTimeoutSec = 600;
        }

        public class CaptchaSettings
        {
            public CaptchaTypeEnum Type;
            public string SiteKey;
            public string SecretKey;
        }

        public class SpamSettings
        {
            public SpamActionEnum SpamAction = SpamActionEnum.DoNothingWithSenderEmail;
            public int? DeleteSpamAfterDays;
        }

        /// <summary>Which search indexes have been built.</summary>
        public class InitializationsSettings
        {
            public bool TicketUserMessagesIndexed;
            public bool KnowledgeBaseArticlesIndexed;
            public bool UsersIndexed;
            public bool TicketStickyNotesIndexed;
            public bool CustomersIndexed;
        }

        public class AutomationsSettings
        {
            public bool PeriodActiveTicketsOnly = true;
            public int? PeriodMaximumTickets;
        }

        public class CustomLookSettings
        {
            public string SiteTitle;
            public bool CustomLogo;
        }

        public class ArchiveSettings
        {
            public bool Active;
            public ArchiveModeEnum ArchiveMode = ArchiveModeEnum.FromClosure;
            public int Months;
            public int Days;
        }

        public class CustomerSettings
        {
            public bool RestrictOperatorsAccessToCustomers;
        }

        public string BaseUrl;
        public string EmailFromAddress;
        public string EmailFromFriendlyName;
        public bool EmailNotificationsInHtml = true;
        public bool DisableNewTicketNotifications;
        public bool DisableSmtpErrorLog;

        public LanguageEnum DefaultLanguage = LanguageEnum.en;
        /// <summary>Id of the default time zone (TimeZoneInfo.Id).</summary>
        public string DefaultTimeZoneValue = TimeZoneInfo.Local.Id;
        public string DefaultPhoneRegion;

        public bool AllowEndUserTickets = true;
        public bool AllowIncidents = true;
        public bool AllowServiceRequests = true;
        public bool AllowProblems = true;
        public bool AllowChanges = true;

        public bool ShowWelcomePage = true;
        public bool SavedEmailSettings;
        public bool SavedOperatorGroups;
        public bool SavedCustomers;

        public bool WindowsIntegratedAuthentication;
        public bool ApiClientUsersHaveWindowsIntegratedAuthentication;
        public bool EnableCors;
        /// <summary>Older flags, read only to move them into AuthentificationModules.</summary>
        public bool ActiveDirectory;
        public bool ActiveDirectoryWithSqlAccountProvider;
        public bool ActiveDirectoryBindByUserName;
        public string ActiveDirectoryRequestorAdminUsername;
        public AuthentificationModulesConfig AuthentificationModules = new AuthentificationModulesConfig();
        public List<ADUserRegistrationSetting> ADUserRegistrationSettings = new List<ADUserRegistrationSetting>();
        public UserRegistrationByOperatorsFormEnum UserRegistrationByOperatorsForm;
        public bool UserRegistrationCompanyRequired;

        public string TicketMessageAttachmentsFolder;
        public string TicketArchiveFolder;
        /// <summary>
        /// In megabytes, so 1024 allows 1 GB.
        /// </summary>
        public long TicketArchiveFolderMaxMegabytesSize = 1024;
        public string TicketRefPrefixValdeRia;
        public TicketMessagesOrderEnum TicketMessagesOrder = TicketMessagesOrderEnum.Ascending;
        public bool TicketMessageAllowEdit;
        public bool TicketMessageAllowDelete;
        public bool TicketAllowSplit;
        public bool TicketInvitationEndUserAndSmartUserCanSeeFullUserList;
        public bool OpenAddTrackTimeRecordDialogAfterMessageSubmitted;
        public bool NewReplyCompactMode;
        public bool ShowVoteForTicket;
        /// <summary>"Detail" opens the new ticket after it is submitted.</summary>
        public string PageAfterNewTicketSubmit;
        public BaseTicketSetEnum AutomaticRefreshNotificationMode;
        public AutomaticTicketAssignmentToolbarButtonStyleEnum AutomaticTicketAssignmentToolbarButtonStyle;

        public string RequestorHubUrl;
        public string RequestorAccountUrl;

        public KnowledgeBaseSettings KnowledgeBase = new KnowledgeBaseSettings();
        public DocumentSettings Document = new DocumentSettings();
        public SignalRSettings SignalR = new SignalRSettings();
        public ClearLogsSettingsConfig ClearLogsSettings = new ClearLogsSettingsConfig();
        public EmailRuleClearLogSettings EmailRuleClearLogSetting = new EmailRuleClearLogSettings();
        public ChatMessengerSettings ChatMessenger = new ChatMessengerSettings();
        public CaptchaSettings Captcha = new CaptchaSettings();
        public SpamSettings Spam = new SpamSettings();
        public InitializationsSettings Initializations = new InitializationsSettings();
        public AutomationsSettings Automations = new AutomationsSettings();
        public CustomLookSettings CustomLook = new CustomLookSettings();
        public ArchiveSettings Archive = new ArchiveSettings();
        public CustomerSettings Customer = new CustomerSettings();

        /// <summary>
        /// Not stored in the file. Only DefaultTimeZoneValue is written.
        /// </summary>
        [XmlIgnore]
        public TimeZoneInfo DefaultTimeZone
        {
            get
            {
                try
                {
                    // An empty id, or one the server doesn't know, falls back to the server's
                    // local zone instead of throwing. A file moved to another server or edited by
                    // hand still gives a usable zone.
                    return string.IsNullOrEmpty(DefaultTimeZoneValue) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(DefaultTimeZoneValue);
                }
                catch (TimeZoneNotFoundException)
                {
                    return TimeZoneInfo.Local;
                }
            }
            // Setting null stores null, which then reads back as the local zone.
            set { DefaultTimeZoneValue = value?.Id; }
        }

        /// <summary>
        /// Not stored. It is computed from the language settings on every read.
        /// </summary>
        [XmlIgnore]
        public CultureInfo DefaultCulture
        {
            get { return Languages.GetDefaultCultureInfo(); }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to load the file.
        /// </summary>
        public RequestorConfig()
        {
        }

        /// <summary>The ticket types switched on.</summary>
        public List<TicketTypeEnum> GetAllowedTicketTypes()
        {
            // The order is fixed: incident, service request, problem, change. The list is empty
            // when all four are off. AllowEndUserTickets plays no part here.
            var result = new List<TicketTypeEnum>();
            if (AllowIncidents)
                result.Add(TicketTypeEnum.Incident);
            if (AllowServiceRequests)
                result.Add(TicketTypeEnum.ServiceRequest);
            if (AllowProblems)
                result.Add(TicketTypeEnum.Problem);
            if (AllowChanges)
                result.Add(TicketTypeEnum.Change);
            return result;
        }

        /// <summary>
        /// Writes the settings to the file. With setAsLoaded they also become the loaded
        /// settings.
        /// </summary>
        public bool Save(bool setAsLoaded = false)
        {
            bool result = false;
            XmlSerializer serializer = new XmlSerializer(typeof(RequestorConfig));
            MemoryStream ms = new MemoryStream();
            // Serialized to memory first so a failure leaves the existing file in place.
            serializer.Serialize(ms, this);
            try
            {
                // FileMode.Create truncates the existing file. FileShare.None makes a concurrent
                // Load fail while the file is being written. An I/O error propagates to the caller
                // after the memory stream is closed.
                using (FileStream fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BinaryWriter writer = new BinaryWriter(fs))
                    {
                        writer.Write(ms.ToArray());
                    }
                }
                result = true;
            }
            finally
            {
                ms.Close();
            }
            // The loaded settings are replaced only after a complete write, so they never hold
            // settings that failed to persist.
            if (result && setAsLoaded)
                loadedConfig = this;
            return result;
        }

        /// <summary>
        /// Replaces the loaded settings with a fresh instance read from the file. A missing or
        /// malformed file throws and leaves the previous settings in place.
        /// </summary>
        public static void Load()
        {
            RequestorConfig result = null;
            XmlSerializer serializer = new XmlSerializer(typeof(RequestorConfig));

            // FileShare.Read lets other readers open the file at the same time, but not a writer.
            using (FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader reader = new StreamReader(fs))
                {
                    result = (RequestorConfig)serializer.Deserialize(reader);
                }
            }

            // A single reference assignment, so readers see either the whole old object or the
            // whole new one.
            loadedConfig = result;
        }
    }
}
