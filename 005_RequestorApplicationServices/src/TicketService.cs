/*
 * Resolves the disk folders for ticket message attachments and the ticket archive, keeps the
 * repositories and services the ticket service works with, and offers a chain of InsertTicket
 * overloads. Each folder property reads the loaded configuration on every access. It creates a
 * configured folder when it is missing and falls back to an App_Data path when the setting is
 * empty or the folder cannot be created. The constructor stores each injected dependency in its
 * field. Each shorter InsertTicket overload fills the arguments it does not take with fixed values
 * and forwards to a longer one, which returns the ticket reference and id through out parameters.
 * A private helper takes bracketed ticket references such as "[TIC-12345]" out of a piece of text
 * and hands back what remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Tickets;
using Requestor.Domain.Repository;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.Web.Hosting;
using System.IO;
using System.Web;
using Rebex.Net;
using Requestor.Application.Core.Config;
using System.Data.Entity.Validation;
using PhoneNumbers;
using System.Text.RegularExpressions;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// HostingEnvironment.MapPath only resolves a path when the code runs inside a hosted
        /// ASP.NET application. Outside that environment it returns null, which means any fallback
        /// path below would then be null. Mono's answers null outside a request too (the timers'
        /// threads): there the folder is found under the application's own path.
        /// </summary>
        private string DEFAULT_ATTACHMENT_FOLDER_DISK
        {
            get
            {
                // MapPath is tried first. Only when it returns null is the path built from the
                // application root plus App_Data and Attachments. Neither branch creates the
                // folder; callers get a path whether or not it exists on disk.
                return HostingEnvironment.MapPath(DEFAULT_ATTACHMENT_FOLDER_WEB) ?? Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "Attachments");
            }
        }
        /// <summary>
        /// Virtual path that the tilde roots at the application. MapPath turns it into the default
        /// attachment folder.
        /// </summary>
        private const string DEFAULT_ATTACHMENT_FOLDER_WEB = "~/App_Data/Attachments";
        /// <summary>
        /// Default archive location on disk. It returns MapPath's answer as it is, without the
        /// second path from HttpRuntime.AppDomainAppPath that the attachment default uses.
        /// </summary>
        private string DEFAULT_ARCHIVE_FOLDER_DISK
        {
            get
            {
                // No folder is created here either; the result is only a path string.
                return HostingEnvironment.MapPath(DEFAULT_ARCHIVE_FOLDER_WEB);
            }
        }
        private const string DEFAULT_ARCHIVE_FOLDER_WEB = "~/App_Data/Archive";
        /// <summary>
        /// Attachment folder in effect: the configured TicketMessageAttachmentsFolder when it is
        /// set, otherwise the App_Data default. The configuration and the file system are consulted
        /// on each read, so the value follows whatever RequestorConfig.loadedConfig holds at that
        /// moment. Reading the property can create a folder as a side effect.
        /// </summary>
        private string ATTACHMENT_FOLDER_DISK
        {
            get
            {
                // An empty setting counts as unset, the same as null, and goes to the default.
                if (!String.IsNullOrEmpty(RequestorConfig.loadedConfig.TicketMessageAttachmentsFolder))
                {
                    // DirectoryInfo resolves a relative setting against the process's current
                    // directory, not against the application root.
                    DirectoryInfo folder = new DirectoryInfo(RequestorConfig.loadedConfig.TicketMessageAttachmentsFolder);
                    // Only a missing folder triggers a create attempt. An existing folder is
                    // returned without any check on its contents or permissions.
                    if (!folder.Exists)
                    {
                        try
                        {
                            // Create also makes any missing parent folders, so a nested setting
                            // such as D:\data\tickets\att works when none of its levels exist yet.
                            // If another thread creates the folder between the Exists check and
                            // this call, Create does nothing.
                            folder.Create();
                        }
                        catch (System.Exception e)
                        {
                            // Any exception from Create, such as a denied permission or an invalid
                            // path, is logged with its message only. The property then returns the
                            // default path instead of passing the exception to the caller.
                            Logs.AddErrorLog(String.Format("TicketMessageAttachmentsFolder is defined, but does not exist and cannot be created: {0}", e.Message));
                            return DEFAULT_ATTACHMENT_FOLDER_DISK;
                        }
                    }
                    // FullName is the absolute form of the path, so callers get a rooted path even
                    // when the setting was relative.
                    return folder.FullName;
                }
                else
                {
                    return DEFAULT_ATTACHMENT_FOLDER_DISK;
                }
            }
        }
        /// <summary>
        /// Archive folder in effect. It follows the same rules as the attachment folder: the
        /// configured TicketArchiveFolder when it is non-empty and exists or can be created,
        /// otherwise the App_Data archive default.
        /// </summary>
        private string ARCHIVE_FOLDER_DISK
        {
            get
            {
                if (!String.IsNullOrEmpty(RequestorConfig.loadedConfig.TicketArchiveFolder))
                {
                    DirectoryInfo folder = new DirectoryInfo(RequestorConfig.loadedConfig.TicketArchiveFolder);
                    if (!folder.Exists)
                    {
                        try
                        {
                            // Create builds the whole chain of missing parent folders, as it does
                            // for attachments.
                            folder.Create();
                        }
                        catch (System.Exception e)
                        {
                            // On failure this falls back to the archive default, which comes from
                            // MapPath alone.
                            Logs.AddErrorLog(String.Format("TicketArchiveFolder is defined, but does not exist and cannot be created: {0}", e.Message));
                            return DEFAULT_ARCHIVE_FOLDER_DISK;
                        }
                    }
                    return folder.FullName;
                }
                else
                {
                    // An empty or null TicketArchiveFolder goes straight to the MapPath-only
                    // default.
                    return DEFAULT_ARCHIVE_FOLDER_DISK;
                }
            }
        }


        /// <summary>
        /// These are the workflow actions that count as closing a ticket, one or two for each
        /// ticket type. The element type is nullable so that the list can be compared directly
        /// against nullable action values.
        /// </summary>
        private List<TicketActionEnum?> _closeActions = new List<TicketActionEnum?>
        {
            TicketActionEnum.TicketClose,
            TicketActionEnum.IncidentClose,
            TicketActionEnum.IncidentCloseFromConfirmed,
            TicketActionEnum.ServiceRequestClose,
            TicketActionEnum.ServiceRequestCloseFromConfirmed,
            TicketActionEnum.ProblemClose,
            TicketActionEnum.ChangeClose,
            TicketActionEnum.ChangeCloseNoApproval,
        };

        /// <summary>
        /// Each dependency field from here down is assigned once in the constructor, from the
        /// argument of the matching interface type.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ITicketRepository _ticketRepository;
        private ITicketCounterRepository _ticketCounterRepository;
        private ITicketMessageRepository _ticketMessageRepository;
        private ITicketSysMessageRepository _ticketSysMessageRepository;
        private ITicketUserMessageRepository _ticketUserMessageRepository;
        private ITicketReadRepository _ticketReadRepository;
        private ITicketUserMessageAttachmentRepository _ticketUserMessageAttachmentRepository;
        private ITicketStateLogRepository _ticketStateLogRepository;
        private ITicketStateEscalationLogRepository _ticketStateEscalationLogRepository;
        private ITicketUserMessageDraftRepository _ticketUserMessageDraftRepository;
        private ITicketRelatedTicketRepository _ticketRelatedTicketRepository;
        private ICustomFieldRepository _customFieldRepository;
        private ICustomFieldInTicketRepository _customFieldInTicketRepository;
        private ICustomFormFieldRepository _customFormFieldRepository;
        private ICustomFormFieldDataTicketRepository _customFormFieldDataTicketRepository;
        private ICustomFormFieldItemDataRepository _customFormFieldItemDataRepository;
        private ITicketInvitationRepository _ticketInvitationRepository;
        private ITrackTimeRecordRepository _trackTimeRecordRepository;
        private ITaskRepository _taskRepository;
        private IServiceRepository _serviceRepository;
        private IServiceMailboxRepository _serviceMailboxRepository;
        private ICustomerRepository _customerRepository;
        private ITicketWatchRepository _ticketWatchRepository;
        private ITicketMergeRepository _ticketMergeRepository;
        private IStatisticsRepository _statisticsRepository;
        private IConfigurationItemRepository _configurationItemRepository;
        private ITicketSchedulerLogRepository _ticketSchedulerLogRepository;
        private IPriorityRepository _priorityRepository;
        private IViewService _viewService;
        private ITicketVoteRepository _ticketVoteRepository;
        private ITaskTemplateSetService _taskTemplateSetService;
        private ITagService _tagService;
        private ITagRepository _tagRepository;
        private ITicketStickyNoteRepository _ticketStickyNoteRepository;
        private ICalendarSchedulerService _calendarSchedulerService;
        private ISlaService _slaService;
        private IPriorityService _priorityService;
        private IApprovalService _approvalService;
        private INotificationRepository _notificationRepository;
        private ITicketSatisfactionRepository _ticketSatisfactionRepository;
        private IAutomationEventService _automationEventService;
        private IAutomationEventLogRepository _automationEventLogRepository;
        private IEmailQueueRepository _emailQueueRepository;
        private ITicketMetricsRepository _ticketMetricsRepository;
        private IUserTicketRightBoxOrderRepository _userTicketRightBoxOrderRepository;
        private IEventService _eventService;
        private INotificationService _notificationService;
        private IChatSessionInTicketRepository _chatSessionInTicketRepository;
        private IGalsabexPackageRepository _galsabexPackageRepository;
        private ICategoryItemRepository _categoryItemRepository;
        private IAutomaticTicketAssignmentLogRepository _automaticTicketAssignmentLogRepository;
        private IEmailBlackListService _emailBlackListService;
        private ITicketReminderRepository _ticketReminderRepository;
        private ICategoryRepository _categoryRepository;
        private ITicketOtherRequestorTicketRefRepository _ticketOtherRequestorTicketRefRepository;
        private IProductItemRepository _productItemRepository;


        /// <summary>
        /// Every dependency arrives as an interface, so a container or a test can supply each one.
        /// The arguments are stored as they are, with no null check and no other work. Adding a
        /// dependency means adding a parameter, a field and an assignment. The grouping comments in
        /// the parameter list are only labels and place several repositories under services.
        /// </summary>
        public TicketService(

            // database
            IUnitOfWork unitOfWork,

            // repositories
            ITicketRepository ticketRepository,
            ITicketCounterRepository ticketCounterRepository,
            ITicketMessageRepository ticketMessageRepository,
            ITicketSysMessageRepository ticketSysMessageRepository,
            ITicketUserMessageRepository ticketUserMessageRepository,
            ITicketReadRepository ticketUserMessageReadRepository,
            ITicketUserMessageAttachmentRepository ticketUserMessageAttachmentRepository,
            ITicketStateLogRepository ticketStateLogRepository,
            ITicketStateEscalationLogRepository ticketStateEscalationLogRepository,
            ITicketUserMessageDraftRepository ticketUserMessageDraftRepository,
            ITicketRelatedTicketRepository ticketRelatedTicketRepository,
            ICustomFieldRepository customFieldRepository,
            ICustomFieldInTicketRepository customFieldInTicketRepository,
            ICustomFormFieldRepository customFormFieldRepository,
            ICustomFormFieldDataTicketRepository customFormFieldDataTicketRepository,
            ICustomFormFieldItemDataRepository customFormFieldItemDataRepository,
            ITicketInvitationRepository ticketInvitationRepository,
            ITrackTimeRecordRepository trackTimeRecordRepository,
            ITaskRepository taskRepository,
            IServiceRepository serviceRepository,
            IServiceMailboxRepository serviceMailboxRepository,
            ICustomerRepository customerRepository,
            ITicketWatchRepository ticketWatchRepository,
            ITicketMergeRepository ticketMergeRepository,
            IStatisticsRepository statisticsRepository,
            IConfigurationItemRepository configurationItemRepository,
            ITicketSchedulerLogRepository ticketSchedulerLogRepository,
            IPriorityRepository priorityRepository,
            ITicketVoteRepository ticketVoteRepository,
            ITagRepository tagRepository,
            ITicketStickyNoteRepository ticketStickyNoteRepository,
            ICategoryItemRepository categoryItemRepository,
            ICategoryRepository categoryRepository,
            ITicketReminderRepository ticketReminderRepository,
            IProductItemRepository productItemRepository,

            // services
            IViewService viewService,
            ITaskTemplateSetService taskTemplateSetService,
            ITagService tagService,
            ICalendarSchedulerService calendarSchedulerService,
            ISlaService slaService,
            IPriorityService priorityService,
            IApprovalService approvalService,
            INotificationRepository notificationRepository,
            ITicketSatisfactionRepository ticketSatisfactionRepository,
            IAutomationEventService automationEventService,
            IAutomationEventLogRepository automationEventLogRepository,
            IEmailQueueRepository emailQueueRepository,
            ITicketMetricsRepository ticketMetricsRepository,
            IUserTicketRightBoxOrderRepository userTicketRightBoxOrderRepository,
            IEventService eventService,
            INotificationService notificationService,
            IChatSessionInTicketRepository chatSessionInTicketRepository,
            IGalsabexPackageRepository galsabexPackageRepository,
            IAutomaticTicketAssignmentLogRepository automaticTicketAssignmentLogRepository,
            IEmailBlackListService emailBlackListService,
            ITicketOtherRequestorTicketRefRepository ticketOtherRequestorTicketRefRepository
            )
        {

            // The assignments follow no particular order. Each one only copies a reference, so
            // reordering them changes nothing.
            _unitOfWork = unitOfWork;
            _ticketVoteRepository = ticketVoteRepository;
            _ticketSchedulerLogRepository = ticketSchedulerLogRepository;
            

            _ticketRepository = ticketRepository;
            _ticketCounterRepository = ticketCounterRepository;
            _ticketMessageRepository = ticketMessageRepository;
            _ticketSysMessageRepository = ticketSysMessageRepository;
            _ticketUserMessageRepository = ticketUserMessageRepository;
            // The parameter named ticketUserMessageReadRepository is stored in
            // _ticketReadRepository. The names differ, but the type is the same
            // ITicketReadRepository.
            _ticketReadRepository = ticketUserMessageReadRepository;
            _ticketUserMessageAttachmentRepository = ticketUserMessageAttachmentRepository;
            _ticketStateLogRepository = ticketStateLogRepository;
            _ticketStateEscalationLogRepository = ticketStateEscalationLogRepository;
            _ticketUserMessageDraftRepository = ticketUserMessageDraftRepository;
            _ticketRelatedTicketRepository = ticketRelatedTicketRepository;
            _customFieldRepository = customFieldRepository;
            _customFieldInTicketRepository = customFieldInTicketRepository;
            _customFormFieldRepository = customFormFieldRepository;
            _customFormFieldDataTicketRepository = customFormFieldDataTicketRepository;
            _customFormFieldItemDataRepository = customFormFieldItemDataRepository;
            _ticketInvitationRepository = ticketInvitationRepository;
            _trackTimeRecordRepository = trackTimeRecordRepository;
            _taskRepository = taskRepository;
            _serviceRepository = serviceRepository;
            _serviceMailboxRepository = serviceMailboxRepository;
            _customerRepository = customerRepository;
            _ticketWatchRepository = ticketWatchRepository;
            _ticketMergeRepository = ticketMergeRepository;
            _statisticsRepository = statisticsRepository;
            _configurationItemRepository = configurationItemRepository;
            _priorityRepository = priorityRepository;

            _tagRepository = tagRepository;
            _ticketStickyNoteRepository = ticketStickyNoteRepository;
            _notificationRepository = notificationRepository;
            _ticketSatisfactionRepository = ticketSatisfactionRepository;
            _automationEventLogRepository = automationEventLogRepository;
            _emailQueueRepository = emailQueueRepository;
            _ticketMetricsRepository = ticketMetricsRepository;
            _chatSessionInTicketRepository = chatSessionInTicketRepository;
            _galsabexPackageRepository = galsabexPackageRepository;
            _categoryItemRepository = categoryItemRepository;
            _automaticTicketAssignmentLogRepository = automaticTicketAssignmentLogRepository;
            _ticketReminderRepository = ticketReminderRepository;
            _categoryRepository = categoryRepository;
            _ticketOtherRequestorTicketRefRepository = ticketOtherRequestorTicketRefRepository;
            _productItemRepository = productItemRepository;

            _viewService = viewService;
            _taskTemplateSetService = taskTemplateSetService;
            _tagService = tagService;
            _calendarSchedulerService = calendarSchedulerService;
            _slaService = slaService;
            _priorityService = priorityService;
            _approvalService = approvalService;
            _automationEventService = automationEventService;

            _userTicketRightBoxOrderRepository = userTicketRightBoxOrderRepository;

            _eventService = eventService;
            _notificationService = notificationService;

            _emailBlackListService = emailBlackListService;
        }
        /// <summary>
        /// Number of bytes in one mebibyte, 1024 × 1024.
        /// </summary>
        private const long Megabyte = 1048576;

        /// <summary>
        /// Returns the repository's query with no filter, so every ticket the repository exposes
        /// can be reached. Any Where, OrderBy or paging the caller adds is composed onto that
        /// query.
        /// </summary>
        public IQueryable<Ticket> TicketAsQueryable() {
            return _ticketRepository.Query();
        }

        /// <summary>
        /// Inserts ticket into DB
        /// </summary>
        public void InsertTicket(
              TicketTypeEnum ticketType
            , TicketSubTypeEnum? ticketSubType
            , int? serviceId
            , int? serviceMailboxId
            
            , string subject
            , string submitterKey
            , string operatorKey
            , string solverKey
            , string body
            , bool html
            , TicketSourceEnum source
            , List<Attachment> attachments
            , ProbabilityEnum? changeRiskProbability
            , ImpactEnum? changeImpact
            , string relatedTicketREF
            , TicketRelationTypeEnum? relationType
            , bool? relationTypeIsParent
            , List<CustomFieldInTicket> customFieldsInTicket
            , List<CustomFormFieldDataTicket> customFormFieldsInTicket
            , DateTime? deadlineUtc
            , int? customerId
            , Boolean isMobileDevice

            , List<string> inviteUserProviderKeys

            , List<ConfigurationItem> configurationItems

            , List<TicketPriority> ticketPriorities

            , DateTime? createdUtc
            , DateTime? startSolvingUtc

            , List<int> categoryItems

            , ActionInterfaceSourceEnum actionInterfaceSource

            , List<int> productItems

            , out string ticketREF
            , out int ticketId
            )
        {
            // The single body is routed by the html flag. With html true it becomes bodyHtml and
            // bodyPlaintext is null; with html false it becomes bodyPlaintext and bodyHtml is
            // null. For example, body "<p>Hi</p>" with html true arrives as (null, "<p>Hi</p>").
            // The six nulls pass no delivered-email id, sender, to, reply-to, cc or bcc, and the
            // false after categoryItems sets markAsSpam off.
            InsertTicket(
                  ticketType
                , ticketSubType
                , serviceId
                , serviceMailboxId

                , subject
                , submitterKey
                , operatorKey
                , solverKey
                , html ? null : body
                , html ? body : null
                , html
                , source
                , attachments
                , changeRiskProbability
                , changeImpact
                , relatedTicketREF
                , relationType
                , relationTypeIsParent
                , customFieldsInTicket
                , customFormFieldsInTicket
                , deadlineUtc
                , customerId
                , isMobileDevice

                , inviteUserProviderKeys

                , configurationItems

                , ticketPriorities

                , createdUtc
                , startSolvingUtc

                , null
                , null
                , null
                , null
                , null
                , null

                , categoryItems

                , false
                , actionInterfaceSource

                , productItems

                , out ticketREF
                , out ticketId);
        }
        /// <summary>
        /// Inserts ticket into DB
        /// </summary>
        public void InsertTicket(
              TicketTypeEnum ticketType
            , TicketSubTypeEnum? ticketSubType
            , int? serviceId
            , int? serviceMailboxId

            , string subject
            , string submitterKey
            , string operatorKey
            , string solverKey
            , string bodyPlaintext
            , string bodyHtml
            , bool html
            , TicketSourceEnum source
            , List<Attachment> attachments
            , ProbabilityEnum? changeRiskProbability
            , ImpactEnum? changeImpact
            , string relatedTicketREF
            , TicketRelationTypeEnum? relationType
            , bool? relationTypeIsParent
            , List<CustomFieldInTicket> customFieldsInTicket
            , List<CustomFormFieldDataTicket> customFormFieldsInTicket
            , DateTime? deadlineUtc
            , int? customerId
            , Boolean isMobileDevice

            , List<string> inviteUserProviderKeys

            , List<ConfigurationItem> configurationItems

            , List<TicketPriority> ticketPriorities

            , DateTime? createdUtc
            , DateTime? startSolvingUtc

            , string deliveredEmailUniqueId
            , EmailAddressWithFriendlyName deliveredEmailFrom
            , EmailAddressWithFriendlyName[] deliveredEmailTo
            , EmailAddressWithFriendlyName[] deliveredEmailReplyTo
            , EmailAddressWithFriendlyName[] deliveredEmailCc
            , EmailAddressWithFriendlyName[] deliveredEmailBcc

            , List<int> categoryItems

            , bool markAsSpam

            , ActionInterfaceSourceEnum actionInterfaceSource

            , List<int> productItems

            , out string ticketREF
            , out int ticketId)
        {
            // This overload supplies the portal item and portal category as null. It also always
            // uses TicketSubmitModeEnum.Standard, with the submitter's key passed as the
            // first message author, so the first message is attributed to the submitter. No
            // outbound e-mail data and no package numbers are passed.
            InsertTicket(
                  ticketType
                , ticketSubType
                , serviceId
                , serviceMailboxId
                , null
                , null
                  
                , subject
                , submitterKey
                , operatorKey
                , solverKey
                , TicketSubmitModeEnum.Standard
                , submitterKey
                , bodyPlaintext
                , bodyHtml
                , html
                , source
                , attachments
                , changeRiskProbability
                , changeImpact
                , relatedTicketREF
                , relationType
                , relationTypeIsParent
                , customFieldsInTicket
                , customFormFieldsInTicket
                , deadlineUtc
                , customerId
                , isMobileDevice

                , inviteUserProviderKeys

                , configurationItems
                
                , ticketPriorities

                , createdUtc
                , startSolvingUtc

                , deliveredEmailUniqueId
                , deliveredEmailFrom
                , deliveredEmailTo
                , deliveredEmailReplyTo
                , deliveredEmailCc
                , deliveredEmailBcc

                , false // sentViaOutboundEmail
                , null // sentViaOutboundEmailFrom
                , null // sentViaOutboundEmailTo
                , null // sentViaOutboundEmailCc
                , null // sentViaOutboundEmailBcc

                , categoryItems

                , null

                , markAsSpam

                , actionInterfaceSource

                , productItems

                , out ticketREF
                , out ticketId);
        }
        /// <summary>
        /// Inserts ticket into DB
        /// </summary>
        public void InsertTicket(
              TicketTypeEnum ticketType
            , TicketSubTypeEnum? ticketSubType
            , int? serviceId
            , int? serviceMailboxId
            , int? portalItemId
            , int? portalCategoryId

            , string subject
            , string submitterKey
            , string operatorKey
            , string solverKey
            , TicketSubmitModeEnum ticketSubmitMode
            , string firstMessageUserProviderKey
            , string bodyPlaintext
            , string bodyHtml
            , bool html
            , TicketSourceEnum source
            , List<Attachment> attachments
            , ProbabilityEnum? changeRiskProbability
            , ImpactEnum? changeImpact
            , string relatedTicketREF
            , TicketRelationTypeEnum? relationType
            , bool? relationTypeIsParent
            , List<CustomFieldInTicket> customFieldsInTicket
            , List<CustomFormFieldDataTicket> customFormFieldsInTicket
            , DateTime? deadlineUtc
            , int? customerId
            , Boolean isMobileDevice

            , List<string> inviteUserProviderKeys // users to be invited or @everyone

            , List<ConfigurationItem> configurationItems

            , List<TicketPriority> ticketPriorities
            
            , DateTime? createdUtc
            , DateTime? startSolvingUtc

            , bool sentViaOutboundEmail
            , string sentViaOutboundEmailFrom
            , string[] sentViaOutboundEmailTo
            , string[] sentViaOutboundEmailCc
            , string[] sentViaOutboundEmailBcc

            , List<int> categoryItems

            , List<string> galsabexPackageNumbers

            , ActionInterfaceSourceEnum actionInterfaceSource

            , List<int> productItems

            , out string ticketREF
            , out int ticketId)
        {
            // Forwards to the overload that also takes delivered-email data and a markAsSpam flag.
            // The six nulls go into the delivered-email id, sender, to, reply-to, cc and bcc
            // positions, and markAsSpam is fixed to false. Every other argument, including the
            // outbound-email fields and the package numbers, passes through unchanged. ticketREF
            // and ticketId are set by the callee.
            InsertTicket(
                  ticketType
                , ticketSubType
                , serviceId
                , serviceMailboxId
                , portalItemId
                , portalCategoryId

                , subject
                , submitterKey
                , operatorKey
                , solverKey
                , ticketSubmitMode
                , firstMessageUserProviderKey
                , bodyPlaintext
                , bodyHtml
                , html
                , source
                , attachments
                , changeRiskProbability
                , changeImpact
                , relatedTicketREF
                , relationType
                , relationTypeIsParent
                , customFieldsInTicket
                , customFormFieldsInTicket
                , deadlineUtc
                , customerId
                , isMobileDevice

                , inviteUserProviderKeys

                , configurationItems

                , ticketPriorities

                , createdUtc
                , startSolvingUtc

                , null
                , null
                , null
                , null
                , null
                , null

                , sentViaOutboundEmail
                , sentViaOutboundEmailFrom
                , sentViaOutboundEmailTo
                , sentViaOutboundEmailCc
                , sentViaOutboundEmailBcc
                
                , categoryItems

                , galsabexPackageNumbers

                , false // markAsSpam

                , actionInterfaceSource

                , productItems

                , out ticketREF
                , out ticketId);
        }

        // searches for "[TIC-12345] subject" in text, returns ticket refs
        private HashSet<string> GetTicketRefsFromText(string text, out string rest)
        {
            // HashSet uses its default case-sensitive comparison here, so "TIC-5" and "tic-5" both
            // stay as separate entries.
            HashSet<string> ticketRefs = new HashSet<string>();

            // A reference has an optional alphanumeric prefix with a hyphen, then one of five type
            // codes, a hyphen and digits, then an optional FW with or without a space before it.
            // Examples are "TIC-12345", "X1-CHG-42", "INC-7 FW" and "INC-7FW".
            string ticketREFRegexStr = "([0-9A-Za-z]+\\-)?(TIC|INC|REQ|PRO|CHG)\\-[0-9]+( ?FW)?";
            // A reference counts only inside square brackets, so a bare TIC-12345 in the text is
            // ignored. IgnoreCase lets "[inc-7]" match as well. A new Regex is built on every
            // call.
            Regex openingRegex = new Regex(String.Format("\\[{0}\\]", ticketREFRegexStr), RegexOptions.IgnoreCase);

            // text must not be null, because Regex.Matches throws ArgumentNullException for null
            // input. Matches come left to right and do not overlap, so "[TIC-1][INC-2] Printer"
            // yields both references.
            foreach (Match match in openingRegex.Matches(text))
            {
                // Removes the brackets, so "[INC-7 FW]" becomes "INC-7 FW". The match holds
                // exactly one bracket at each end.
                string trimmed = match.Value.TrimStart(new char[] { '[' }).TrimEnd(new char[] { ']' });

                // Because the digits end the number, an FW at the end of the trimmed text can only
                // come from the optional suffix group.
                if (trimmed.EndsWith("FW"))
                {
                    // Cuts the two suffix letters and then any space before them. Both "INC-7 FW"
                    // and "INC-7FW" become "INC-7", so a forwarded reference and a plain one end
                    // up as the same entry.
                    trimmed = trimmed.Substring(0, trimmed.Length - 2).TrimEnd();
                }

                // Add ignores a duplicate, so text that quotes the same reference twice still
                // yields one entry.
                ticketRefs.Add(trimmed);
            }

            // The same pattern removes every bracketed reference, FW suffix included, and only the
            // outer whitespace is trimmed. "Re: [TIC-12345] Printer broken" leaves "Re:  Printer
            // broken", with two spaces in the middle.
            rest = openingRegex.Replace(text, "").Trim();

            // With no match the set is empty and rest is the input with its outer whitespace
            // trimmed.
            return ticketRefs;
        }
    }
}
