using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using LocalResources.Tickets;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Views.Call;
using ModelResources;
using Requestor.IoC;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Screen model for one ticket. The parameterised constructor computes the user's edit rights
    /// once, and the date properties are worked out in the signed-in user's time zone on each read.
    /// </summary>
    public class TicketViewModel
    {
        /// <summary>
        /// NULL if ticket doesn't exists or user doesn't have any right to access to ticket
        /// </summary>
        public TicketAccessResult TicketAccessResult { get; set; }
        /// <summary>
        /// NULL if ticket doesn't exists or user doesn't have any right to access to ticket
        /// </summary>
        public TicketViewResult TicketViewResult { get; set; }
        /// <summary>
        /// Tags for ticket
        /// </summary>
        public List<Tag> Tags { get; set; }
        /// <summary>
        /// Tags for user
        /// </summary>
        public List<Tag> UserTags { get; set; }
        /// <summary>
        /// Tags for customer
        /// </summary>
        public List<Tag> CustomerTags { get; set; }
        /// <summary>
        /// Model for ticket task
        /// </summary>
        public TicketTaskModel TicketTaskModel { get; set; }
        /// <summary>
        /// Products
        /// </summary>
        public TicketProductsModel ProductsModel { get; set; }

        /// <summary>
        /// Carries the ticket reference and id back with form posts. It is set only by the
        /// parameterised constructor and stays null after the default one.
        /// </summary>
        public POST Post { get; set; }
        /// <summary>
        /// Type of ticket
        /// </summary>
        public TicketTypeEnum TicketType;

        /// <summary>
        /// Currently logged user
        /// </summary>
        public MembershipUserR loggedUser;

        /// <summary>
        /// Submitter of ticket
        /// </summary>
        public MembershipUserR submitter;

        /// <summary>
        /// Details of submitter
        /// </summary>
        public UserDetail submitterUserDetail;

        public bool CanEditCustomFields;
        public bool EditCustomFields;
        public bool CanEditCustomForms;
        public bool canChangeSubject;
        public bool canChangeTicketType;
        public bool canChangePriority;
        public bool canChangeRiskCategory;
        public bool canChangeSpecialist;
        public bool canChangeOperator;
        public bool canChangeDeadline;
        public bool canChangeService;
        public bool canChangeSubmitterOrCustomer;
        public bool canChangeCreationDateTime;
        public bool canChangeStartSolvingDateTime;
        public bool canChangeResolutionDateTime;
        public bool canCancelTicket;
        public bool canArchive;
        public bool canInvite;
        public bool canUnarchive;
        public bool canAccessToKnowledgeBase;
        public bool TicketIsWatched;
        public bool ShowDepartment;
        public bool canAddPublicMessage;
        public bool canAddPrivateMessage;
        public bool canReplyAsSubmitter;
        public bool canReplyViaOutboundEmail;
        public bool canPostponeUntil;

        /// <summary>
        /// The message rights above as one object.
        /// </summary>
        public TicketStuff.UserCan UserCan
        {
            get { return new TicketStuff.UserCan { CanAddPublicMessage = canAddPublicMessage, CanAddPrivateMessage = canAddPrivateMessage, CanReplyAsSubmitter = canReplyAsSubmitter, CanReplyViaOutboundEmail = canReplyViaOutboundEmail }; }
        }

        /// <summary>
        /// Approvals of ticket
        /// </summary>
        public List<TicketApproval> TicketApprovals;

        // The postponed states and the postpone and cancel-postponement actions of the ticket types
        // that can be postponed.
        public static readonly TicketStateEnum[] TicketStatesPostpone = { TicketStateEnum.IncidentPostponed, TicketStateEnum.ServiceRequestPostponed, TicketStateEnum.ProblemPostponed };
        public static readonly TicketActionEnum[] ActionsPostpone = { TicketActionEnum.IncidentPostpone, TicketActionEnum.ServiceRequestPostpone, TicketActionEnum.ProblemPostpone };
        public static readonly TicketActionEnum[] ActionsCancelPostponement = { TicketActionEnum.IncidentCancelPostponement, TicketActionEnum.ServiceRequestCancelPostponement, TicketActionEnum.ProblemCancelPostponement };

        public bool IsCalendarSchedulerEnabled;
        public bool IsTaskEnabled;
        public bool IsProductsEnabled;
        public bool Spam;

        /// <summary>
        /// Text message
        /// </summary>
        [Display(Name = "Message", ResourceType = typeof(ModelResources.TicketModels))]
        public string Message { get; set; }

        /// <summary>
        /// Text message via email
        /// </summary>
        public string MessageViaEmail { get; set; }

        /// <summary>
        /// Hidden message
        /// </summary>
        public string MessageHidden { get; set; }

        /// <summary>
        /// Is hidden message
        /// </summary>
        public bool MessageIsPrivate { get; set; }

        /// <summary>
        /// Is message as submitter
        /// </summary>
        public bool MessageAsSubmitter { get; set; }

        /// <summary>
        /// Attachments
        /// </summary>
        [Display(Name = "Attachments", ResourceType = typeof(ModelResources.TicketModels))]
        public HttpPostedFileBase[] MessageAttachments { get; set; }

        /// <summary>
        /// Identifier for async attachments (saved to session)
        /// </summary>
        public string IdentifierForAsyncAttachments { get; set; }

        /// <summary>
        /// User fall back on this fields
        /// </summary>
        public bool HiddenWorkflowActionAndSendMessage { get; set; }

        /// <summary>
        /// Available steps for changing assignment workflow
        /// </summary>
        public List<PartialStep> AvailableSteps { get; set; }

        /// <summary>
        /// Required step for workflow before sending message
        /// </summary>
        public PartialStep RequiredStepWhenReplying { get; set; }

        /// <summary>
        /// Additional info about operation
        /// </summary>
        public OperationMessage OperationMessage { get; set; }

        /// <summary>
        /// Solver in change service dropdown
        /// </summary>
        public string ServiceIncident1stLineSolverKey { get; set; }

        /// <summary>
        /// Solver in change service hidden
        /// </summary>
        public string HiddenServiceIncident1stLineSolverKey { get; set; }

        /// <summary>
        /// Dictionary with solvers for incidents
        /// </summary>
        public Dictionary<string, string> ServiceIncident1stLineSolvers { get; set; }

        /// <summary>
        /// 2nd line solver in change service dropdown
        /// </summary>
        public string Service2ndLineSolverKey { get; set; }

        /// <summary>
        /// 2nd line solver in change service hidden
        /// </summary>
        public string HiddenService2ndLineSolverKey { get; set; }

        /// <summary>
        /// Dictionary with solvers for incidents - 2nd line support
        /// </summary>
        public Dictionary<string, string> Service2ndLineSolvers { get; set; }

        /// <summary>
        /// Solver in change service dropdown
        /// </summary>
        public string ServiceServiceRequestSolverKey { get; set; }

        /// <summary>
        /// Solver in change service hidden
        /// </summary>
        public string HiddenServiceServiceRequestSolverKey { get; set; }

        /// <summary>
        /// Dictionary with solvers for service requests
        /// </summary>
        public Dictionary<string, string> ServiceServiceRequestSolvers { get; set; }

        /// <summary>
        /// Solver in change service dropdown
        /// </summary>
        public string ServiceProblemSolverKey { get; set; }
   
        /// <summary>
        /// Solver in change service hidden
        /// </summary>
        public string HiddenServiceProblemSolverKey { get; set; }
   
        /// <summary>
        /// Dictionary with solvers for problems
        /// </summary>
        public Dictionary<string, string> ServiceProblemSolvers { get; set; }

        /// <summary>
        /// Solver in change service dropdown
        /// </summary>
        public string ServiceChangeSolverKey { get; set; }
 
        /// <summary>
        /// Solver in change service hidden
        /// </summary>
        public string HiddenServiceChangeSolverKey { get; set; }
 
        /// <summary>
        /// Dictionary with solvers for changes
        /// </summary>
        public Dictionary<string, string> ServiceChangeSolvers { get; set; }

        /// <summary>
        /// Rename subject of ticket
        /// </summary>
        public string SubjectRename { get; set; }

        /// <summary>
        /// Ticket ids to add in quotation format
        /// </summary>
        public string RelatedTicketsIdsToAdd { get; set; }

        /// <summary>
        /// Related tickets to add description
        /// </summary>
        public string RelatedTicketToAddDescription { get; set; }

        /// <summary>
        /// Related ticket id to remove
        /// </summary>
        public int RelatedTicketIdFromRemove { get; set; }

        /// <summary>
        /// Related ticket id to remove
        /// </summary>
        public int RelatedTicketIdToRemove { get; set; }

        /// <summary>
        /// Solver in change service operator dropdown
        /// </summary>
        public string HiddenChangeServiceOperator_SolverKey { get; set; }

        /// <summary>
        /// Service for ticket type incident, service request, problem change when type is changed
        /// </summary>
        public int ChangeTicketType_ServiceId { get; set; }

        /// <summary>
        /// Service for ticket type incident, service request, problem change when type is changed
        /// </summary>
        public int HiddenChangeTicketType_ServiceId { get; set; }

        /// <summary>
        /// ComboBox contains services in grouped format structure
        /// </summary>
        public List<ServiceTreeDropDownListItem> ChangeTicketType_Services { get; set; }

        /// <summary>
        /// Urgency for ticket type incident, service request, problem change when type is changed
        /// </summary>
        public UrgencyEnum? HiddenChangeTicketType_Urgency { get; set; }

        /// <summary>
        /// Impact for ticket type incident, service request, problem change when type is changed
        /// </summary>
        public ImpactEnum? HiddenChangeTicketType_Impact { get; set; }

        /// <summary>
        /// Rfc for ticket type change
        /// </summary>
        [Display(Name = "Rfc", ResourceType = typeof(ModelResources.TicketModels))]
        public string RfcText { get; set; }

        /// <summary>
        /// Resolution for ticket type incident, service request, problem change when type is changed
        /// </summary>
        [Display(Name = "Resolution", ResourceType = typeof(ModelResources.TicketModels))]
        public string ResolutionText { get; set; }

        /// <summary>
        /// For KB
        /// </summary>
        [Display(Name = "PrepareKnowledgeBaseArticle", ResourceType = typeof(ModelResources.TicketModels))]
        public bool Resolution2KnowledgeBase { get; set; }

        /// <summary>
        /// Hidden info about resolution type
        /// </summary>
        public string HiddenResolutionInDialog { get; set; }

        /// <summary>
        /// Urgency for ticket type incident, service request, problem, change when type is changed
        /// </summary>
        public UrgencyEnum? HiddenChangePriority_Urgency { get; set; }

        /// <summary>
        /// Impact for ticket type incident, service request, problem, change when type is changed
        /// </summary>
        public ImpactEnum? HiddenChangePriority_Impact { get; set; }

        /// <summary>
        /// Probability for ticket type incident, service request, problem, change (when type is changed)
        /// </summary>
        public ProbabilityEnum? HiddenChangeRiskCategory_Probability { get; set; }

        /// <summary>
        /// Impact for ticket type incident, service request, problem, change (when type is changed)
        /// </summary>
        public ImpactEnum? HiddenChangeRiskCategory_Impact { get; set; }

        /// <summary>
        /// Ticket service
        /// </summary>
        public ITicketService TicketService;

        /// <summary>
        /// Custom fields defined in ticket type
        /// </summary>
        public List<CustomFieldInTicketModel> CustomFields { get; set; }

        /// <summary>
        /// Custom forms defined in ticket type
        /// </summary>
        public List<CustomFormInTicketModel> CustomForms { get; set; }

        /// <summary>
        /// BasicInfo about custom form for ticket in dialog
        /// </summary>
        public int? EditCustomFormId { get; set; }

        /// <summary>
        /// Model with information about task
        /// </summary>
        public TaskModel TaskModel { get; set; }

        /// <summary>
        /// Task with this id will be edited - if (TaskId <= 0) new task will be created otherwise task will be updated
        /// </summary>
        public int HiddenTaskId { get; set; }

        /// <summary>
        /// Deadline date
        /// </summary>
        public DateTime? DeadlineDate { get; set; }

        /// <summary>
        /// Deadline time
        /// </summary>
        public DateTime? DeadlineTime { get; set; }

        /// <summary>
        /// Reason
        /// </summary>
        public string TicketCancelReason { get; set; }

        /// <summary>
        /// Selected cmdb configuration items
        /// </summary>
        public List<int> SelectedConfigurationItemsIds { get; set; }

        /// <summary>
        /// Navigation in ticket list
        /// </summary>
        public TicketNavigationModel TicketNavigation { get; set; }


        /// <summary>
        /// SignalR connection id - for export informations outside scope of ticket
        /// </summary>
        public string HiddenSignalRConnectionId { get; set; }

        /// <summary>
        /// Combine from DDL for sending emails via outbound email service
        /// </summary>
        public string MessageViaOutboundEmailServiceMailBoxIdAndEmailAddress { get; set; }

        /// <summary>
        /// From addresses for DDL
        /// </summary>
        public List<ExtendedSelectListItem> MessageViaOutboundEmailServiceMailBoxesAndEmailAddresses { get; set; }

        /// <summary>
        /// Email will be send via email service
        /// </summary>
        public bool MessageViaOutboundEmail { get; set; }

        /// <summary>
        /// Email direct addresses for sending via email service (other addresses)
        /// </summary>
        public string MessageViaOutboundEmailToAddress { get; set; }

        /// <summary>
        /// Copy addresses
        /// </summary>
        public List<string> MessageViaOutboundEmailToAddressesCopy { get; set; }

        /// <summary>
        /// Copy addresses prefilled
        /// </summary>
        public List<SelectListItem> MessageViaOutboundEmailToAddressesCopyPrefilled = new List<SelectListItem>();

        /// <summary>
        /// Direct copy addresses for sending via email service
        /// </summary>
        public List<string> MessageViaOutboundEmailToAddressesBlindCopy { get; set; }

        /// <summary>
        /// Copy addresses prefilled
        /// </summary>
        public List<SelectListItem> MessageViaOutboundEmailToAddressesBlindCopyPrefilled = new List<SelectListItem>();

        /// <summary>
        /// Reminder date-time of logged user
        /// </summary>
        public DateTime? ReminderDate
        {
            // Returns null when the signed-in user has no reminder on this ticket. Otherwise it
            // returns the stored UTC time shown in that user's time zone.
            get
            {
                if (TicketViewResult.LoggedUserReminder != null && TicketViewResult.LoggedUserReminder.DateTimeUtc != null)
                {
                    // Needs loggedUser, which the default constructor sets. The result is local
                    // wall-clock time, so compare it only with other values converted to the same
                    // zone.
                    return TimeZoneInfo.ConvertTimeFromUtc(TicketViewResult.LoggedUserReminder.DateTimeUtc, loggedUser.TimeZone);
                }

                return null;
            }
        }

        /// <summary>
        /// Later
        /// </summary>
        public DateTime LaterReminder
        {
            get
            {
                // "Now" is taken in the user's zone, not the server's, so the offered times match
                // what the user sees on their own clock.
                DateTime dtLater = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);
                // Drops minutes and seconds and keeps the current hour. For example, 14:37 local
                // becomes 14:00 on the same day.
                dtLater = dtLater.Date.AddHours(dtLater.Hour);
                return dtLater;
            }
        }

        /// <summary>
        /// Tomorrow
        /// </summary>
        public DateTime TomorrowReminder
        {
            get
            {
                // Converting first means that "tomorrow" is the user's tomorrow, even when the
                // server's date is already different.
                DateTime laterTomorrow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);
                // Midnight at the start of the next local day. For example, 23:50 on the 4th gives
                // 00:00 on the 5th.
                laterTomorrow = laterTomorrow.Date.AddDays(1);
                return laterTomorrow;
            }
        }

        /// <summary>
        /// Next week
        /// </summary>
        public DateTime NextMondayReminder
        {
            get
            {
                DateTime nextMonday = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);

                // The loop runs at least once, so a Monday never returns itself. For example,
                // Monday the 10th gives Monday the 17th, and Saturday the 15th gives Monday the
                // 17th.
                do
                {
                    nextMonday = nextMonday.Date.AddDays(1);
                } while (nextMonday.DayOfWeek != DayOfWeek.Monday);

                // Keeps the result at midnight, with no time of day.
                nextMonday = nextMonday.Date;
                return nextMonday;
            }
        }

        /// <summary>
        /// Postpone ticket date day
        /// </summary>
        public string HiddenPostponeDate { get; set; }

        /// <summary>
        /// Postpone ticket time
        /// </summary>
        public DateTime? HiddenPostponeTime { get; set; }

        /// <summary>
        /// Set reminder after postpone
        /// </summary>
        public bool HiddenPostponeUntilSetReminder { get; set; }

        /// <summary>
        /// Selected date-time for postponed ticket
        /// </summary>
        public DateTime? PostponeUntilDateTime
        {
            get
            {
                DateTime selectedDay;
                
                // No date chosen means no postponement. An empty or null field gives null.
                if (string.IsNullOrEmpty(HiddenPostponeDate))
                {
                    return null;
                }
                else 
                {
                    // The date is parsed with the current thread culture, so the text must be in
                    // the format that culture accepts. Text that cannot be parsed gives null
                    // instead of throwing.
                    if (DateTime.TryParse(HiddenPostponeDate, out selectedDay))
                    {
                        // Joins the parsed day with the optional time field into one local
                        // date-time. The result is in the user's zone, not UTC.
                        DateTime? selectedDateTimeLocal = DateTimeUtils.TransformDateAndTime2DateTime(selectedDay, HiddenPostponeTime, false, false);
                        // A parsed date always yields a value here. Reading .Value throws if the
                        // helper returns null.
                        return selectedDateTimeLocal.Value;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Postpone ticket for a little bit later time (dd.MM.yyyy HH:mm)
        /// </summary>
        public DateTime PostponeForLater
        {
            get
            {
                // Same rounding as LaterReminder. 09:58 local gives 09:00 today.
                DateTime dtLater = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);
                dtLater = dtLater.Date.AddHours(dtLater.Hour);
                return dtLater;
            }
        }

        /// <summary>
        /// Postpone tomorrow from now (dd.MM.yyyy HH:mm)
        /// </summary>
        public DateTime PostponeForTomorrow
        {
            get
            {
                // Same result as TomorrowReminder: local midnight at the start of the next day.
                DateTime laterTomorrow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);
                laterTomorrow = laterTomorrow.Date.AddDays(1);
                return laterTomorrow;
            }
        }

        /// <summary>
        /// Postpone until next week (dd.MM.yyyy HH:mm)
        /// </summary>
        public DateTime PostponeForNextMonday
        {
            get
            {
                DateTime nextMonday = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, loggedUser.TimeZone);

                // As in NextMondayReminder, a Monday skips to the following Monday and never to
                // the same day.
                do
                {
                    nextMonday = nextMonday.Date.AddDays(1);
                } while (nextMonday.DayOfWeek != DayOfWeek.Monday);

                nextMonday = nextMonday.Date;
                return nextMonday;
            }
        }

        /// <summary>
        /// Are postponed until date-time and reminder date same for currently logged user
        /// </summary>
        public bool PostponedUntilAndReminderForUserAreSame
        {
            get
            {
                // False when no ticket is loaded or the ticket is not postponed. This check must
                // stay first, because the conversion below reads PostponedUntilUtc.Value.
                if (TicketViewResult == null ||
                    TicketViewResult.ticket.PostponedUntilUtc == null)
                {
                    return false;
                }

                // Both sides of the comparison must be in the user's local zone, because
                // ReminderDate is also converted to that zone.
                DateTime postponedUntil = TimeZoneInfo.ConvertTimeFromUtc(TicketViewResult.ticket.PostponedUntilUtc.Value, loggedUser.TimeZone);

                // A postponement with no reminder for this user counts as "not the same".
                if (ReminderDate == null)
                {
                    return false;
                }

                // The comparison is exact to the tick. Two times that differ by seconds count as
                // different.
                return postponedUntil == ReminderDate.Value;
            }
        }

        /// <summary>
        /// Which ticket types should be displayed
        /// </summary>
        public List<TicketTypeEnum> RelatedTickets_TicketTypes = new List<TicketTypeEnum>(new TicketTypeEnum[] { TicketTypeEnum.Incident, TicketTypeEnum.ServiceRequest, TicketTypeEnum.Problem, TicketTypeEnum.Change });

        /// <summary>
        /// Localized names for buttons
		/// </summary>
        public Dictionary<TicketTypeEnum, string> RelatedTickets_CreateNewLocalized = new Dictionary<TicketTypeEnum, string>
        {
            { TicketTypeEnum.Incident, _TicketView.CreateNewIncident },
            { TicketTypeEnum.ServiceRequest, _TicketView.CreateNewServiceRequest },
            { TicketTypeEnum.Problem, _TicketView.CreateNewProblem },
            { TicketTypeEnum.Change, _TicketView.CreateNewChange }
        };

        /// <summary>
        /// Allow create ticket types
        /// </summary>
        public Dictionary<TicketTypeEnum, bool> RelatedTickets_AllowCreate = new Dictionary<TicketTypeEnum, bool>
        {
            { TicketTypeEnum.Incident, RequestorConfig.loadedConfig.AllowIncidents },
            { TicketTypeEnum.ServiceRequest, RequestorConfig.loadedConfig.AllowServiceRequests },
            { TicketTypeEnum.Problem, RequestorConfig.loadedConfig.AllowProblems },
            { TicketTypeEnum.Change, RequestorConfig.loadedConfig.AllowChanges }
        };
        
        public List<UserSignature> UserSignatures { get; set; }

        public List<UserDisplayFormField> SubmitterFields { get; set; }
        /// <summary>
        /// List of busines satisfactions in ticket causes
        /// </summary>
        public List<Satisfaction> Satisfactions { get; set; }

        /// <summary>
        /// Info about assigned satisfactions to this ticket (submitter or logged user)
        /// </summary>
        public List<SatisfactionResult> SatisfactionsInTicket{ get; set; }

        /// <summary>
        /// Customer satisfaction broken down by Customers (Average) - only NPS style values (1 - 10)
        /// </summary>
        public double? SubmitterAverage { get; set; }

        /// <summary>
        /// Customer satisfaction broken down by Customers (Average) - only NPS style values (1 - 10)
        /// </summary>
        public double? CustomerAverage { get; set; }

        /// <summary>
        /// Info about exist surveys for this ticket
        /// </summary>
        public List<SurveyWithInformationAboutSending> ExistSurveys { get; set; }

        /// <summary>
        /// Submitter NPS
        /// </summary>
        public int? SubmitterNps { get; set; }

        /// <summary>
        /// Customer NPS
        /// </summary>
        public int? CustomerNps { get; set; }

        /// <summary>
        /// Submitter CSAT
        /// </summary>
        public int? SubmitterCsat { get; set; }

        /// <summary>
        /// Customer CSAT
        /// </summary>
        public int? CustomerCsat { get; set; }

        /// <summary>
        /// Name of sessions for quick muliple survey
        /// </summary>
        public List<SurveyWithInformationAboutSending> Surveys = new List<SurveyWithInformationAboutSending>();

        /// <summary>
        /// Starting value for which messages the view shows. The name suggests it follows a cookie
        /// value.
        /// </summary>
        public string TicketViewCookieShowMessagesType = "COMMENTS_ONLY";
        /// <summary>
        /// Solver in change service specialist dropdown
        /// </summary>
        public string HiddenChangeSpecialist_SolverKey { get; set; }

        /// <summary>
        /// Solver in change service operator dropdown
        /// </summary>
        public string HiddenChangeOperator_SolverKey { get; set; }

        /// <summary>
        /// Invitation string to add
        /// </summary>
        public string TicketInvitationUsersToAdd { get; set; }

        /// <summary>
        /// Invitation id to remove
        /// </summary>
        public int TicketInvitationIdRemove { get; set; }

        /// <summary>
        /// Events for shown
        /// </summary>
        public TicketCalendarSchedulerEventsModel CalendarSchedulerModel { get; set; }

        /// <summary>
        /// Order of boxes in ticket view
        /// </summary>
        public List<UserTicketRightBoxOrder> UserTicketRightBoxOrders { get; set; }

        /// <summary>
        /// User with this types cannot see in Ticket/Edit boxes for operators
        /// </summary>
        private List<TicketRightBoxTypeEnum> ticketRightBoxTypesForEndAndSmartUsers = new List<TicketRightBoxTypeEnum>(new TicketRightBoxTypeEnum[] {
            TicketRightBoxTypeEnum.Relations,
            TicketRightBoxTypeEnum.Messages,
            TicketRightBoxTypeEnum.Solver,
            TicketRightBoxTypeEnum.Attachments,
            TicketRightBoxTypeEnum.RelatedPages,
            TicketRightBoxTypeEnum.Iframes,
            TicketRightBoxTypeEnum.Inventory,
            TicketRightBoxTypeEnum.Tasks
        });

        /// <summary>
        /// Only these ticket right boxes are provided for endUser and smartUser
        /// </summary>
        public List<UserTicketRightBoxOrder> UserTicketRightBoxOrdersRestricted
        {
            get
            {
                // Operators get every box type. End users and smart users get only the types in
                // ticketRightBoxTypesForEndAndSmartUsers. A box whose module is not available to
                // the user is then dropped.
                List<UserTicketRightBoxOrder> ret = UserTicketRightBoxOrders
                    .Where(wh => ((loggedUser.IsEndUser || loggedUser.IsSmartUser) && ticketRightBoxTypesForEndAndSmartUsers.Contains(wh.Type)) || loggedUser.IsOperator)
                    .Where(wh => IsModuleEnabledForRightBox(wh.Type, loggedUser.UserProviderKey))
                    .OrderBy(or => or.Index)
                    .ThenBy(o => o.Type)
                    .ToList();

                // GALSABEX packages are shown only when the GALSABEX service is allowed in the external
                // services config, whatever the user's box settings say.
                if (!ExternalServicesConfig.loadedConfig.Galsabex.Allow)
                {
                    ret = ret.Where(wh => wh.Type != TicketRightBoxTypeEnum.GalsabexPackages).ToList();
                }

                // Call sessions are hidden from users who do not have FENROMEX available.
                if (!CallHelper.IsFENROMEXAvailable(loggedUser))
                {
                    ret = ret.Where(wh => wh.Type != TicketRightBoxTypeEnum.CallSessions).ToList();
                }

                return ret;
            }
        }

        /// <summary>
        /// Attachments model
        /// </summary>
        public TicketViewAttachmentModel Attachments { get; set; }

        /// <summary>
        /// Model for ticket tags
        /// </summary>
        public TicketViewTagModel TicketTagModel { get; set; }

        /// <summary>
        /// Model for ticket relations
        /// </summary>
        public TicketViewRelationModel TicketRelationModel { get; set; }

        /// <summary>
        /// Model for ticket time tracking
        /// </summary>
        public TicketViewTrackTimeModel TicketTrackTimeModel { get; set; }

        /// <summary>
        /// Model for inventory
        /// </summary>
        public TicketViewInventoryModel TicketInventoryModel { get; set; }

        /// <summary>
        /// Model for invitations in ticket view
        /// </summary>
        public TicketViewInvitationsModel TicketViewInvitationsModel { get; set; }

        /// <summary>
        /// Model for watchers in ticket view
        /// </summary>
        public TicketViewWatchersModel TicketViewWatchersModel { get; set; }

        /// <summary>
        /// Model for main event
        /// </summary>
        public TicketViewMainEventModel TicketViewMainEventModel { get; set; }

        /// <summary>
        /// Model for user access
        /// </summary>
        public TicketViewUserAccessModel TicketViewUserAccessModel { get; set; }

        /// <summary>
        /// Record time model
        /// </summary>
        public TrackTimeRecordDialogModel TrackTimeRecordModel { get; set; }

        /// <summary>
        /// Model for galsabex packages
        /// </summary>
        public List<GalsabexPackageModel> GalsabexPackages { get; set; }

        /// <summary>
        /// Categories
        /// </summary>
        public TicketCategoriesModel TicketCategories { get; set; }

        /// <summary>
        /// Iframes
        /// </summary>
        public List<IframeResult> Iframes { get; set; }

        /// <summary>
        /// Call sessions with exchanged files (recordings)
        /// </summary>
        public TicketCallSessionsModel CallSessions { get; set; }

        /// <summary>
        /// Is time tracking allowed
        /// </summary>
        public bool IsTrackTimeRecordEnabled { get; set; }

        /// <summary>
        /// Default constructor for extending models (PartialView)
        /// </summary>
        public TicketViewModel()
        {
            // Creates empty child models and solver dictionaries, so views can read or iterate
            // them without null checks, even when nothing else fills them.
            TicketViewWatchersModel = new TicketViewWatchersModel();
            this.TicketInventoryModel = new TicketViewInventoryModel();
            this.ServiceIncident1stLineSolvers = new Dictionary<string, string>();
            this.Service2ndLineSolvers = new Dictionary<string, string>();
            this.ServiceServiceRequestSolvers = new Dictionary<string, string>();
            this.ServiceProblemSolvers = new Dictionary<string, string>();
            this.ServiceChangeSolvers = new Dictionary<string, string>();
            this.ChangeTicketType_Services = new List<ServiceTreeDropDownListItem>();
            // The signed-in user is read here. Every rights flag and every date property depends
            // on it.
            loggedUser = MembershipR.GetUser();
            // The ticket service comes from the IoC container and is resolved once per model.
            TicketService = IoCWorker.Resolve<ITicketService>();
        }

        /// <summary>
        /// Chains to this(), so loggedUser is already set before the rights flags below are
        /// computed. tresult and tresult.ticket must not be null.
        /// </summary>
        public TicketViewModel(TicketViewResult tresult, List<TicketUserMessageAttachment> attachments, List<PartialStep> availableSteps, List<CustomFieldInTicketModel> customFields, List<CustomFormInTicketModel> customForms, List<Tag> tags, List<Tag> userTags, List<Tag> customerTag, UserDetail submitterUserDetail) : this()
        {
            this.TicketViewResult = tresult;
            this.Attachments = new TicketViewAttachmentModel() { Attachments = attachments, TicketId = tresult.ticket.Id };
            this.AvailableSteps = availableSteps;
            this.CustomFields = customFields;
            this.CustomForms = customForms;
            this.Tags = tags;
            this.UserTags = userTags;
            this.CustomerTags = customerTag;
            this.Post = new POST { TicketREF = tresult.ticket.TicketREF, TicketId = tresult.ticket.Id };
            this.TicketType = tresult.ticket.TicketType;
            // A new id on each page load keeps asynchronous attachments from this view separate in
            // session storage.
            this.IdentifierForAsyncAttachments = Guid.NewGuid().ToString();
            // The submitter is looked up by provider key, so it can differ from the signed-in
            // user.
            this.submitter = MembershipR.GetUserByUserProviderKey(tresult.ticket.SubmitterKey);
            this.submitterUserDetail = submitterUserDetail;

            // Priority can change only when all of these hold: the access is not read-only, the
            // ticket is open, it has priority options, and the user is an operator who is its
            // solver, its submitter or a manager.
            canChangePriority = !TicketViewResult.readOnlyAccess && !TicketViewResult.ticket.Closed && TicketViewResult.ticket.TicketPriorities.Any() && (TicketViewResult.ticket.SolverKey == loggedUser.UserProviderKey || TicketViewResult.ticket.SubmitterKey == loggedUser.UserProviderKey || TicketViewResult.ticket.IsManager(loggedUser.UserProviderKey)) && loggedUser.IsOperator;
            // Risk category applies only to Change tickets. It follows the same solver, submitter
            // or manager rule as priority.
            canChangeRiskCategory = !TicketViewResult.readOnlyAccess && TicketType == TicketTypeEnum.Change && !TicketViewResult.ticket.Closed && (TicketViewResult.ticket.SolverKey == loggedUser.UserProviderKey || TicketViewResult.ticket.SubmitterKey == loggedUser.UserProviderKey || TicketViewResult.ticket.IsManager(loggedUser.UserProviderKey)) && loggedUser.IsOperator;
            // Service can change only on a typed ticket that already has a service. Unlike
            // priority, the submitter alone is not enough: the user must be the solver or a
            // manager.
            this.canChangeService = !TicketViewResult.readOnlyAccess && TicketViewResult.ticket.ServiceId != null && TicketViewResult.ticket.TicketType != TicketTypeEnum.EndUserTicket && !TicketViewResult.ticket.Closed && (TicketViewResult.ticket.SolverKey == loggedUser.UserProviderKey || TicketViewResult.ticket.IsManager(loggedUser.UserProviderKey)) && loggedUser.IsOperator;
            // Deadline changes depend on the ticket type. The ticket's service must both allow a
            // deadline for that type and allow changing it, so a ticket without a service cannot
            // change it.
            this.canChangeDeadline = !TicketViewResult.readOnlyAccess && loggedUser.IsOperator && TicketViewResult.ticket.TicketType != TicketTypeEnum.EndUserTicket && !TicketViewResult.ticket.Closed && TicketViewResult.ticket.ServiceId != null && ((TicketViewResult.ticket.TicketType == TicketTypeEnum.Incident && TicketViewResult.ticket.Service.AllowDeadlineForIncidents && TicketViewResult.ticket.Service.AllowChangeDeadlineForIncidents) || (TicketViewResult.ticket.TicketType == TicketTypeEnum.ServiceRequest && TicketViewResult.ticket.Service.AllowDeadlineForServiceRequests && TicketViewResult.ticket.Service.AllowChangeDeadlineForServiceRequests) || (TicketViewResult.ticket.TicketType == TicketTypeEnum.Problem && TicketViewResult.ticket.Service.AllowDeadlineForProblems && TicketViewResult.ticket.Service.AllowChangeDeadlineForProblems) || (TicketViewResult.ticket.TicketType == TicketTypeEnum.Change && TicketViewResult.ticket.Service.AllowDeadlineForChanges && TicketViewResult.ticket.Service.AllowChangeDeadlineForChanges)) && loggedUser.IsOperator;
            // A ticket needs a solver, given by key or by name, and a service before its operator
            // can be reassigned.
            this.canChangeOperator = !TicketViewResult.readOnlyAccess && (TicketViewResult.ticket.SolverKey != null || TicketViewResult.ticket.SolverFullName != null) && !TicketViewResult.ticket.Closed && TicketViewResult.ticket.ServiceId != null && (TicketViewResult.ticket.SolverKey == loggedUser.UserProviderKey || TicketViewResult.ticket.IsManager(loggedUser.UserProviderKey)) && loggedUser.IsOperator;
            // The specialist can be changed only while the ticket is escalated to the specialist
            // state with a 2nd-line key set. That 2nd-line user, the solver or a manager may
            // change it.
            this.canChangeSpecialist = !TicketViewResult.readOnlyAccess && TicketViewResult.ticket.TicketEscalationState == TicketEscalationStateEnum.InSolution && TicketViewResult.ticket.Escalated2ndLineSupportKey != null && !TicketViewResult.ticket.Closed && TicketViewResult.ticket.ServiceId != null && (TicketViewResult.ticket.Escalated2ndLineSupportKey == loggedUser.UserProviderKey || TicketViewResult.ticket.SolverKey == loggedUser.UserProviderKey || TicketViewResult.ticket.IsManager(loggedUser.UserProviderKey)) && loggedUser.IsOperator;
            // Operators can always invite unless the access is read-only. End users and smart
            // users can invite only when config lets them see the full user list.
            this.canInvite = !TicketViewResult.readOnlyAccess && (loggedUser.IsOperator || ((loggedUser.IsEndUser || loggedUser.IsSmartUser) && RequestorConfig.loadedConfig.TicketInvitationEndUserAndSmartUserCanSeeFullUserList == true));
            this.canChangeTicketType = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanChangeTicketType(loggedUser.UserProviderKey) && loggedUser.IsOperator;
            // Subject is the only change here not limited to operators. The ticket's own rule
            // decides it.
            this.canChangeSubject = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanChangeSubject(loggedUser.UserProviderKey);
            this.canChangeSubmitterOrCustomer = !TicketViewResult.readOnlyAccess && loggedUser.IsOperator && !TicketViewResult.ticket.Closed;
            this.canChangeCreationDateTime = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanChangeCreationDateTime(loggedUser.UserProviderKey) && loggedUser.IsOperator;
            this.canChangeStartSolvingDateTime = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanChangeStartSolvingDateTime(loggedUser.UserProviderKey) && loggedUser.IsOperator;
            this.canChangeResolutionDateTime = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanChangeResolutionDateTime(loggedUser.UserProviderKey) && loggedUser.IsOperator;
            // Archiving rights come from the ticket and depend on whether the user is a super
            // operator.
            this.canArchive = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanArchive(loggedUser.UserProviderKey, loggedUser.IsSuperOperator);
            this.canUnarchive = !TicketViewResult.readOnlyAccess && this.TicketViewResult.ticket.CanUnarchive(loggedUser.UserProviderKey, loggedUser.IsSuperOperator);
            var moduleService = IoCWorker.Resolve<IRequestorModuleService>();
            // Knowledge base access depends on both the module licence for this user and the
            // access not being read-only.
            this.canAccessToKnowledgeBase = !TicketViewResult.readOnlyAccess && moduleService.IsModuleAvailable(RequestorModuleEnum.KnowledgeBase, loggedUser.UserProviderKey);

            // The package list is built only when GALSABEX is allowed. Otherwise GalsabexPackages stays
            // null.
            if (ExternalServicesConfig.loadedConfig.Galsabex.Allow)
            {
                this.GalsabexPackages = TicketViewResult.ticket.GalsabexPackages.Select(sl => new GalsabexPackageModel
                {
                    Id = sl.Id,
                    Number = sl.Number
                }).ToList();
            }

            // Starts empty. Callers fill it, with keys given as int ids.
            this.PredefinedReplies = new Dictionary<int, List<PredefinedReply>>();
        }
        /// <summary>
        /// Predefined replacement
        /// </summary>
        public Dictionary<int, List<PredefinedReply>> PredefinedReplies { get; set; }

        /// <summary>
        /// Is module needed by right box available for user
        /// </summary>
        private bool IsModuleEnabledForRightBox(TicketRightBoxTypeEnum type, string userProviderKey)
        {
            // The service is resolved on every call. The right-box filter calls this once for each
            // box.
            var moduleService = IoCWorker.Resolve<IRequestorModuleService>();

            // Box types not listed below are not tied to a module and are always allowed.
            switch (type)
            {
                case TicketRightBoxTypeEnum.TrackTime:
                    return moduleService.IsModuleAvailable(RequestorModuleEnum.TrackTimeRecords, userProviderKey);
                case TicketRightBoxTypeEnum.Calendar:
                    return moduleService.IsModuleAvailable(RequestorModuleEnum.CalendarScheduler, userProviderKey);
                case TicketRightBoxTypeEnum.Inventory:
                    return moduleService.IsModuleAvailable(RequestorModuleEnum.Inventory, userProviderKey);
                case TicketRightBoxTypeEnum.Attachments:
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Minimal form payload that identifies the ticket when a view posts back.
        /// </summary>
        public class POST
        {
            public string TicketREF { get; set; }
            public int TicketId { get; set; }
        }

        /// <summary>
        /// Per-message data for rendering one message in the ticket view.
        /// </summary>
        public class TicketUserMessageModel
        {
            public TicketMessage tm { get; set; }

            public TicketViewResultMessage tvrum { get; set; }

            /// <summary>
            /// Looked up again on every read. Returns null unless the message is a user message.
            /// </summary>
            public MembershipUserR user
            {
                get
                {
                    if (tvrum != null && tvrum.ticketMessage != null && tvrum.ticketMessage is TicketUserMessage)
                    {
                        return MembershipR.GetUserByUserProviderKey(((TicketUserMessage)tvrum.ticketMessage).UserProviderKey, true);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public MembershipUserR loggedUser;
            public DateTime todayDate;

            public bool ticketClosed;
            public string ticketSubmitterKey;
            public bool canEdit;
            public bool canDelete;

            public bool hidden;

            public bool canAddPublicMessage;
            public bool canAddPrivateMessage;

            public bool canReplyViaOutboundEmail;

            public bool canSplit;

            /// <summary>
            /// The message rights of the ticket screen, read from and written to the flags above.
            /// </summary>
            public TicketStuff.UserCan UserCan
            {
                get { return new TicketStuff.UserCan { CanAddPublicMessage = canAddPublicMessage, CanAddPrivateMessage = canAddPrivateMessage, CanReplyViaOutboundEmail = canReplyViaOutboundEmail }; }
                set
                {
                    canAddPublicMessage = value.CanAddPublicMessage;
                    canAddPrivateMessage = value.CanAddPrivateMessage;
                    canReplyViaOutboundEmail = value.CanReplyViaOutboundEmail;
                }
            }
        }
    }
}
