/*
 * Defines the ticket entity of the domain model: its persisted columns, the data annotation
 * attributes that give keys, indexes, column types, lengths and display labels, and its navigation
 * collections. Some setters keep derived values in step. Setting TicketState recomputes
 * TicketSummaryState, setting Urgency or Impact recomputes Priority, and setting
 * ChangeRiskProbability or ChangeImpact recomputes ChangeRiskCategory. Read-only members build a
 * reference such as INC-000042 and a deadline progress percentage. A group of Can... methods
 * decide per user key which edits are allowed, most of them through the Service navigation and its
 * managers. Static helpers format and parse reference strings using the same prefixes as
 * TicketTypeShortcut.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Requestor.Domain.Model.Entities
{
    public class Ticket: EntityBase
    {
        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so code can add related rows to
        /// a new ticket without null checks. The static GetTicketREF also runs this constructor for
        /// a throwaway instance.
        /// </summary>
        public Ticket()
        {
            Children = new HashSet<Ticket>();
            TicketMessages = new HashSet<TicketMessage>();
            CustomFieldsInTicket = new HashSet<CustomFieldInTicket>();
            CustomFormFieldsData = new HashSet<CustomFormFieldDataTicket>();
            TicketInvitations = new HashSet<TicketInvitation>();
            Tasks = new HashSet<Task>();
            TrackTimeRecords = new HashSet<TrackTimeRecord>();
            TicketWatches = new HashSet<TicketWatch>();
            ConfigurationItems = new HashSet<ConfigurationItem>();
            TicketSlas = new HashSet<TicketSla>();
            TicketApprovals = new HashSet<TicketApproval>();
            TicketSlaEscalations = new HashSet<TicketSlaEscalation>();
            TicketStateLogs = new HashSet<TicketStateLog>();
            TicketStateEscalationLogs = new HashSet<TicketStateEscalationLog>();
            TicketPriorities = new HashSet<TicketPriority>();
            TicketVotes = new HashSet<TicketVote>();
            TicketTags = new HashSet<TicketTag>();
            TicketStickyNotes = new HashSet<TicketStickyNote>();
            this.Statistics = new HashSet<Statistics>();
            CalendarSchedulerEvnetClassices = new HashSet<CalendarSchedulerEventClassic>();
            TicketSatisfactions = new HashSet<TicketSatisfaction>();
            AutomationEventLogs = new HashSet<AutomationEventLog>();
            TicketRelatedFrom = new HashSet<TicketRelatedTicket>();
            TicketRelatedTo = new HashSet<TicketRelatedTicket>();
            this.TicketMetrics = new HashSet<TicketMetrics>();
            ChatSessionInTickets = new HashSet<ChatSessionInTicket>();
            GalsabexPackages = new HashSet<GalsabexPackage>();
            CallSessionInTickets = new HashSet<CallSessionInTicket>();
            CategoryItems = new HashSet<CategoryItem>();
            AutomationEventSchedulerRuns = new HashSet<AutomationEventSchedulerRun>();
            TicketReminders = new HashSet<TicketReminder>();
            TicketOtherRequestorTicketRefs = new HashSet<TicketOtherRequestorTicketRef>();
            TicketReads = new HashSet<TicketRead>();
            AgendaTransferLogs = new HashSet<AgendaTransferLog>();
            ProductItems = new HashSet<ProductItem>();
        }

        /// <summary>
        /// For EndUserTicket tickets this Id is the number shown by TicketREF and by GetTicketREF;
        /// the other types show TicketTypeIdREF instead.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable link to another Ticket through the Parent navigation; null means the ticket has
        /// no parent.
        /// </summary>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }

        [ForeignKey("Service")]
        public int? ServiceId { get; set; }

        [ForeignKey("ServiceMailbox")]
        public int? ServiceMailboxId { get; set; }
        public virtual ServiceMailbox ServiceMailbox { get; set; }

        [ForeignKey("PortalItem")]
        public int? PortalItemId { get; set; }
        public virtual PortalItem PortalItem { get; set; }

        [ForeignKey("PortalCategory")]
        public int? PortalCategoryId { get; set; }
        public virtual PortalCategory PortalCategory { get; set; }        

        /// <summary>
        /// Per-type reference number used by TicketREF for Incident, ServiceRequest, Problem and
        /// Change. It is ignored for EndUserTicket, which shows Id instead.
        /// </summary>
        [Index]
        public int TicketTypeIdREF { get; set; }

        [Index]
        public TicketTypeEnum TicketType { get; set; }

        public TicketSubTypeEnum? TicketSubType { get; set; }

        public TicketSubmitModeEnum TicketSubmitMode { get; set; }

        /// <summary>
        /// User keys here and in SolverKey, OperatorKey and the other ...Key columns are mapped to
        /// non-Unicode varchar of at most 184 characters. SubmitterKey and SolverKey are also
        /// foreign keys to User.
        /// </summary>
        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [ForeignKey("Submitter")]
        public string SubmitterKey { get; set; }
        public virtual User Submitter { get; set; }

        [MaxLength(256)]
        [Index]
        [Display(Name = nameof(Localization.SubmitterFullName), ResourceType = typeof(Localization))]
        public string SubmitterFullName { get; set; }

        [Index]
        [MaxLength(256)]
        public string SubmitterFullNameLastNameFirst { get; set; }

        [Display(Name = nameof(Localization.Customer), ResourceType = typeof(Localization))]
        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Display(Name = nameof(Localization.SolverKey), ResourceType = typeof(Localization))]
        [ForeignKey("Solver")]
        public string SolverKey { get; set; }
        public virtual User Solver { get; set; }

        [MaxLength(256)]
        [Index]
        public string SolverFullName { get; set; }

        [Index]
        [MaxLength(256)]
        public string SolverFullNameLastNameFirst { get; set; }

        [Index]
        [MaxLength(450)]
        [Display(Name = nameof(Localization.Subject), ResourceType = typeof(Localization))]
        [Required]
        public string Subject { get; set; }

        /// <summary>
        /// Starting point of ProgressPercentage: elapsed time is measured from this value.
        /// </summary>
        [Display(Name = nameof(Localization.CreatedUTC), ResourceType = typeof(Localization))]
        [Index]
        public DateTime CreatedUTC { get; set; }

        [Index]
        [Display(Name = nameof(Localization.StartSolvingUTC), ResourceType = typeof(Localization))]
        public DateTime? StartSolvingUTC { get; set; }

        /// <summary>
        /// IsOrWasDeadlineExceeded uses this as the solve time, and CanChangeResolutionDateTime
        /// allows nothing while it is null.
        /// </summary>
        [Index]
        [Display(Name = nameof(Localization.MarkedAsSolvedUTC), ResourceType = typeof(Localization))]
        public DateTime? MarkedAsSolvedUTC { get; set; }

        /// <summary>
        /// Every open/closed decision in this class reads this flag and never ClosedUTC.
        /// </summary>
        [Index]
        public bool Closed { get; set; }

        [Display(Name = nameof(Localization.ClosedUTC), ResourceType = typeof(Localization))]
        [Index]
        public DateTime? ClosedUTC { get; set; }

        public bool ForceClosed { get; set; }

        [Index]
        public bool Archived { get; set; }

        public DateTime? ArchivedUTC { get; set; }

        [Display(Name = nameof(Localization.Source), ResourceType = typeof(Localization))]
        [Index]
        public TicketSourceEnum TicketSource { get; set; }

        public bool EmailBehavior { get; set; }

        /// <summary>
        /// Backing store for TicketState; writing it directly would skip the TicketSummaryState
        /// update done in the public setter.
        /// </summary>
        private TicketStateEnum _TicketState { get; set; }

        public TicketStateEnum TicketState
        {
            get
            {
                return _TicketState;
            }
            set
            {
                // The field must be written before the call below, because
                // TicketStatus2TicketSummaryState reads TicketState. Swapping the two lines would
                // store the summary of the previous state.
                _TicketState = value;
                TicketSummaryState = TicketStatus2TicketSummaryState();
            }
        }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Display(Name = nameof(Localization.OperatorKey), ResourceType = typeof(Localization))]
        public string OperatorKey { get; set; }

        /// <summary>
        /// A null deadline gives null from ProgressPercentage and false from
        /// IsOrWasDeadlineExceeded.
        /// </summary>
        [Index]
        [Display(Name = nameof(Localization.DeadlineUTC), ResourceType = typeof(Localization))]
        public DateTime? DeadlineUTC { get; set; }

        public int? DeadlineLastNotificatedPercentage { get; set; }

        public bool FunctionEscalatedTo2ndLineSupport { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Display(Name = nameof(Localization.Escalated2ndLineSupportKey), ResourceType = typeof(Localization))]
        public string Escalated2ndLineSupportKey { get; set; }

        [MaxLength(256)]
        [Index]
        public string Escalated2ndLineSupportFullName { get; set; }

        [Index]
        [Display(Name = nameof(Localization.TicketEscalationState), ResourceType = typeof(Localization))]
        public TicketEscalationStateEnum TicketEscalationState { get; set; }

        public string ResolutionText { get; set; }

        public DateTime? ResolutionModifiedUTC { get; set; }

        public bool ResolutionEdited { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string ResolutionUserProviderKey { get; set; }

        [MaxLength(256)]
        public string ResolutionFullName { get; set; }

        public string RfcText { get; set; }

        public DateTime? RfcModifiedUTC { get; set; }

        public bool RfcEdited { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string RfcUserProviderKey { get; set; }

        [MaxLength(256)]
        public string RfcFullName { get; set; }

        [Display(Name = nameof(Localization.ContactInformation), ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string ContactInformation { get; set; }

        public bool Imported { get; set; }

        [Index]
        public DateTime? LastActivityDateUtc { get; set; }

        [Index]
        public bool MarkedAsSpam { get; set; }

        [Index]
        public DateTime? MarkedAsSpamUtc { get; set; }

        [Index]
        public DateTime? PostponedUntilUtc { get; set; }

        public virtual Ticket Parent { get; set; }

        public virtual Service Service { get; set; }

        public virtual ICollection<Ticket> Children { get; set; }

        public virtual ICollection<TicketMessage> TicketMessages { get; set; }

        [Display(Name = nameof(Localization.Customer), ResourceType = typeof(Localization))]
        public virtual Customer Customer { get; set; }

        public virtual ICollection<CustomFieldInTicket> CustomFieldsInTicket { get; set; }

        public virtual ICollection<CustomFormFieldDataTicket> CustomFormFieldsData { get; set; }
        public virtual ICollection<TicketInvitation> TicketInvitations { get; set; }
        public virtual ICollection<Task> Tasks { get; set; }
        public virtual ICollection<TrackTimeRecord> TrackTimeRecords { get; set; }
        public virtual ICollection<TicketWatch> TicketWatches { get; set; }
        public virtual ICollection<ConfigurationItem> ConfigurationItems { get; set; }
        public virtual ICollection<TicketApproval> TicketApprovals { get; set; }
        public virtual ICollection<TicketSla> TicketSlas { get; set; }
        public virtual ICollection<TicketSlaEscalation> TicketSlaEscalations { get; set; }
        public virtual ICollection<TicketStateLog> TicketStateLogs { get; set; }
        public virtual ICollection<TicketStateEscalationLog> TicketStateEscalationLogs { get; set; }        
        public virtual ICollection<TicketPriority> TicketPriorities { get; set; }
        public virtual ICollection<TicketVote> TicketVotes { get; set; }
        public virtual ICollection<TicketTag> TicketTags { get; set; }
        public virtual ICollection<TicketStickyNote> TicketStickyNotes { get; set; }
        public virtual ICollection<Statistics> Statistics { get; set; }

        public virtual ICollection<CalendarSchedulerEventClassic> CalendarSchedulerEvnetClassices { get; set; }
        public virtual ICollection<TicketSatisfaction> TicketSatisfactions { get; set; }
        public virtual ICollection<AutomationEventLog> AutomationEventLogs { get; set; }

        /// <summary>
        /// TicketRelatedTicket points at two tickets. InverseProperty ties this collection to its
        /// TicketFrom side and TicketRelatedTo to its TicketTo side, which lets Entity Framework
        /// keep the two relationships to the same type apart.
        /// </summary>
        [InverseProperty("TicketFrom")]
        public virtual ICollection<TicketRelatedTicket> TicketRelatedFrom { get; set; }

        [InverseProperty("TicketTo")]
        public virtual ICollection<TicketRelatedTicket> TicketRelatedTo { get; set; }

        public virtual ICollection<TicketMetrics> TicketMetrics { get; set; }
        public virtual ICollection<ChatSessionInTicket> ChatSessionInTickets { get; set; }
        public virtual ICollection<GalsabexPackage> GalsabexPackages { get; set; }
        public virtual ICollection<CallSessionInTicket> CallSessionInTickets { get; set; }
        public virtual ICollection<CategoryItem> CategoryItems { get; set; }
        public virtual ICollection<AutomationEventSchedulerRun> AutomationEventSchedulerRuns { get; set; }
        public virtual ICollection<TicketReminder> TicketReminders { get; set; }
        public virtual ICollection<TicketOtherRequestorTicketRef> TicketOtherRequestorTicketRefs { get; set; }
        public virtual ICollection<TicketRead> TicketReads { get; set; }
        public virtual ICollection<AgendaTransferLog> AgendaTransferLogs { get; set; }
        public virtual ICollection<ProductItem> ProductItems { get; set; }


        /// <summary>
        /// Stored and indexed as its own column, and overwritten by the TicketState setter. Its
        /// public setter lets other code assign a value that does not match TicketState; the
        /// mismatch lasts until the next state change.
        /// </summary>
        [Index]
        public TicketSummaryStateEnum TicketSummaryState { get; set; }

        [Display(Name = nameof(Localization.TicketREF), ResourceType = typeof(Localization))]
        public string TicketREF
        {
            get
            {
                // Formats the type prefix and a six-digit zero-padded number, using Id for
                // EndUserTicket and TicketTypeIdREF otherwise. An Incident with TicketTypeIdREF 42
                // gives INC-000042, and an EndUserTicket with Id 7 gives TIC-000007. Numbers over
                // six digits print in full, so 1234567 gives INC-1234567.
                return string.Format("{0}-{1:000000}", TicketTypeShortcut, TicketType != TicketTypeEnum.EndUserTicket ? TicketTypeIdREF : Id);
            }
        }

        /// <summary>
        /// Determines the percentage of ticket progress, where 0% - created and 100% - crossed a deadline date
        /// </summary>
        public int? ProgressPercentage
        {
            get
            {
                // No deadline yields null rather than a percentage.
                if (DeadlineUTC != null)
                {
                    if (DeadlineUTC.Value > CreatedUTC)
                    {
                        if (DateTime.UtcNow < DeadlineUTC.Value)
                        {
                            // Elapsed ticks since CreatedUTC times 100, divided by the ticks from
                            // creation to deadline, with integer division truncating. For example,
                            // created 10:00, deadline 20:00 and now 12:30 gives 9000 s * 100 /
                            // 36000 s = 25.
                            return Convert.ToInt32((DateTime.UtcNow - CreatedUTC).Ticks * 100 / (DeadlineUTC.Value - CreatedUTC).Ticks);
                        }
                    }

                    // Reached when the deadline is not after CreatedUTC or is already reached. A
                    // strictly past deadline gives 100; anything else gives 0, including the
                    // instant when now equals the deadline.
                    if (DateTime.UtcNow > DeadlineUTC.Value)
                    {
                        return 100;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return null;
                }
            }            
        }

        public string TicketTypeShortcut
        {
            get
            {
                // These five prefixes are the ones ParseTicketREF accepts. An enum value without a
                // case gives UNKNOWN_TYPE, which ParseTicketREF cannot read back.
                switch (TicketType)
                {
                    case TicketTypeEnum.EndUserTicket:
                        return "TIC";

                    case TicketTypeEnum.Incident:
                        return "INC";

                    case TicketTypeEnum.ServiceRequest:
                        return "REQ";

                    case TicketTypeEnum.Problem:
                        return "PRO";

                    case TicketTypeEnum.Change:
                        return "CHG";

                    default:
                        return "UNKNOWN_TYPE";
                }
            }
        }

        /// <summary>
        /// Private backing properties; the Urgency and Impact setters write them and then recompute
        /// Priority.
        /// </summary>
        UrgencyEnum? _Urgency { get; set; }
        ImpactEnum? _Impact { get; set; }

        public UrgencyEnum? Urgency
        {
            get
            {
                return _Urgency;
            }
            set
            {
                _Urgency = value;
                SetPriority();
            }
        }

        public ImpactEnum? Impact
        {
            get
            {
                return _Impact;
            }
            set
            {
                _Impact = value;
                SetPriority();
            }
        }

        /// <summary>
        /// Publicly settable too, but the next assignment to Urgency or Impact replaces any value
        /// set here with the derived one.
        /// </summary>
        public PriorityEnum? Priority
        {
            get;
            set;
        }

        void SetPriority()
        {
            // Priority stays null until both Urgency and Impact are set, so clearing either one
            // clears it.
            if (Urgency == null || Impact == null)
            {
                this.Priority = null;
            }
            else
            {
                // Adds the integer values of Urgency and Impact and subtracts one: values 2 and 3
                // give the PriorityEnum with value 4. The cast does not check that the sum names a
                // defined member.
                this.Priority = (PriorityEnum)((int)Urgency.Value + (int)Impact.Value - 1);
            }
        }

        /// <summary>
        /// Private backing properties; the ChangeRiskProbability and ChangeImpact setters write
        /// them and then recompute ChangeRiskCategory.
        /// </summary>
        ProbabilityEnum? _ChangeRiskProbability { get; set; }
        ImpactEnum? _ChangeImpact { get; set; }

        public ProbabilityEnum? ChangeRiskProbability
        {
            get
            {
                return _ChangeRiskProbability;
            }
            set
            {
                _ChangeRiskProbability = value;
                SetChangeRiskCategory();
            }
        }

        public ImpactEnum? ChangeImpact
        {
            get
            {
                return _ChangeImpact;
            }
            set
            {
                _ChangeImpact = value;
                SetChangeRiskCategory();
            }
        }

        /// <summary>
        /// Publicly settable, but any later assignment to ChangeRiskProbability or ChangeImpact
        /// replaces it with the derived value.
        /// </summary>
        public RiskCategoryEnum? ChangeRiskCategory { get; set; }

        void SetChangeRiskCategory()
        {
            // Same rule as SetPriority: the result is null until both inputs are set.
            if (ChangeRiskProbability == null || ChangeImpact == null)
            {
                ChangeRiskCategory = null;
            }
            else
            {
                // Adds the probability and impact values and subtracts one, so values 1 and 1 give
                // the RiskCategoryEnum with value 1; the cast is not range-checked.
                ChangeRiskCategory = (RiskCategoryEnum)((int)ChangeRiskProbability.Value + (int)ChangeImpact.Value - 1);
            }
        }

        /// <summary>
        /// Determines whether this ticket is or was deadline exceeded
        /// </summary>
        public bool IsOrWasDeadlineExceeded()
        {
            if (DeadlineUTC != null)
            {
                // A ticket solved after the deadline counts even when it is closed. Solving
                // exactly at or before the deadline, or having no deadline, ends in false.
                if (MarkedAsSolvedUTC != null && MarkedAsSolvedUTC > DeadlineUTC)
                {
                    return true;
                }
                if (MarkedAsSolvedUTC == null && DateTime.UtcNow > DeadlineUTC)
                {
                    // An unsolved ticket past its deadline counts only while it is open, so a
                    // ticket closed without MarkedAsSolvedUTC is not reported.
                    return !Closed;
                }
            }
            return false;
        }

        public bool IsManager(string userProviderKey)
        {
            // Needs the Service navigation loaded; a null Service gives false. A manager entry
            // counts only when its TicketType equals this ticket's type, so a manager of incidents
            // on the same service is not a manager of its changes.
            return this.Service != null && this.Service.Managers.Any(x => x.TicketType == TicketType && x.UserProviderKey == userProviderKey);            
        }

        /// <summary>
        /// Groups the detailed states into summary buckets. Any state not listed here, including
        /// states added later, falls back to Registered.
        /// </summary>
        public TicketSummaryStateEnum TicketStatus2TicketSummaryState()
        {
            // The TicketState setter calls this, so its result is what gets stored in
            // TicketSummaryState on every state change.
            switch (TicketState)
            {
                case TicketStateEnum.TicketInQueue:
                case TicketStateEnum.IncidentInQueue:
                case TicketStateEnum.ServiceRequestInQueue:
                case TicketStateEnum.ProblemRegistered:
                case TicketStateEnum.ChangeRegistered:
                    return TicketSummaryStateEnum.Registered;

                case TicketStateEnum.IncidentSolved:
                case TicketStateEnum.ServiceRequestSolved:
                case TicketStateEnum.ProblemResolved:
                case TicketStateEnum.ChangeImplementationDone:
                    return TicketSummaryStateEnum.Solved;

                case TicketStateEnum.IncidentPostponed:
                case TicketStateEnum.ServiceRequestPostponed:
                case TicketStateEnum.ProblemPostponed:
                    return TicketSummaryStateEnum.Postponed;

                case TicketStateEnum.IncidentSuspended:
                case TicketStateEnum.ServiceRequestSuspended:
                    return TicketSummaryStateEnum.WaitingForSubmitterResponse;

                case TicketStateEnum.IncidentAccepted:
                case TicketStateEnum.ServiceRequestAccepted:
                case TicketStateEnum.ProblemAccepted:
                case TicketStateEnum.ChangeImplementationAccepted:
                    return TicketSummaryStateEnum.SolutionApproved;

                case TicketStateEnum.TicketClosed:
                case TicketStateEnum.IncidentClosed:
                case TicketStateEnum.ServiceRequestClosed:
                case TicketStateEnum.ProblemClosed:
                case TicketStateEnum.ChangeClosed:
                    return TicketSummaryStateEnum.Closed;
                default:
                    return TicketSummaryStateEnum.Registered;
            }
        }

        public bool CanChangeTicketType(string userProviderKey)
        {
            // Requires a service, a type other than EndUserTicket, an open ticket, and the solver
            // or a manager of this type. Any value in Escalated2ndLineSupportKey blocks the
            // change, even for managers.
            return this.ServiceId != null && TicketType != TicketTypeEnum.EndUserTicket && Closed == false && (SolverKey == userProviderKey || IsManager(userProviderKey)) && Escalated2ndLineSupportKey == null;
        }

        public bool CanChangeSubject(string userProviderKey)
        {
            // Unlike the other checks, this one ignores Closed and ServiceId, and it also admits
            // the submitter and the second-line support user.
            return SolverKey == userProviderKey || Escalated2ndLineSupportKey == userProviderKey || SubmitterKey == userProviderKey || IsManager(userProviderKey);
        }

        public bool CanChangeCreationDateTime(string userProviderKey)
        {
            // ServiceId is tested first, so the && short-circuit stops before Service is read when
            // there is no service. When ServiceId is set, Service still has to be loaded. Only the
            // Service flag for the ticket's own type counts, and EndUserTicket has already been
            // rejected.
            return this.ServiceId != null && TicketType != TicketTypeEnum.EndUserTicket && Closed == false && ((TicketType == TicketTypeEnum.Incident && this.Service.AllowChangeCreationDateTimeForIncidents) || (TicketType == TicketTypeEnum.ServiceRequest && this.Service.AllowChangeCreationDateTimeForServiceRequests) || (TicketType == TicketTypeEnum.Problem && this.Service.AllowChangeCreationDateTimeForProblems) || (TicketType == TicketTypeEnum.Change && this.Service.AllowChangeCreationDateTimeForChanges)) && (SolverKey == userProviderKey || IsManager(userProviderKey));
        }

        public bool CanChangeStartSolvingDateTime(string userProviderKey)
        {
            // Same structure as CanChangeCreationDateTime, but it reads the Service's StartSolving
            // flags.
            return this.ServiceId != null && TicketType != TicketTypeEnum.EndUserTicket && Closed == false && ((TicketType == TicketTypeEnum.Incident && this.Service.AllowChangeStartSolvingDateTimeForIncidents) || (TicketType == TicketTypeEnum.ServiceRequest && this.Service.AllowChangeStartSolvingDateTimeForServiceRequests) || (TicketType == TicketTypeEnum.Problem && this.Service.AllowChangeStartSolvingDateTimeForProblems) || (TicketType == TicketTypeEnum.Change && this.Service.AllowChangeStartSolvingDateTimeForChanges)) && (SolverKey == userProviderKey || IsManager(userProviderKey));
        }

        public bool CanChangeResolutionDateTime(string userProviderKey)
        {
            // Same as the other date checks, with MarkedAsSolvedUTC required first, so an unsolved
            // ticket always returns false.
            return this.MarkedAsSolvedUTC != null && this.ServiceId != null && TicketType != TicketTypeEnum.EndUserTicket && Closed == false && ((TicketType == TicketTypeEnum.Incident && this.Service.AllowChangeResolutionDateTimeForIncidents) || (TicketType == TicketTypeEnum.ServiceRequest && this.Service.AllowChangeResolutionDateTimeForServiceRequests) || (TicketType == TicketTypeEnum.Problem && this.Service.AllowChangeResolutionDateTimeForProblems) || (TicketType == TicketTypeEnum.Change && this.Service.AllowChangeResolutionDateTimeForChanges)) && (SolverKey == userProviderKey || IsManager(userProviderKey));
        }

        /// <summary>
        /// A resolution can be written once the ticket has its solver and until it is closed.
        /// </summary>
        public bool IsReadyForResolution()
        {
            // An empty SolverKey counts as no solver, the same as null.
            return !string.IsNullOrEmpty(SolverKey) && Closed == false;
        }

        public bool CanArchive(string userProviderKey, bool isSuperOperator)
        {            
            // Only a closed ticket that is not yet archived qualifies. A super operator passes
            // without being the solver or a manager.
            return Closed == true && Archived == false && (isSuperOperator || SolverKey == userProviderKey || IsManager(userProviderKey));
        }

        public bool CanUnarchive(string userProviderKey, bool isSuperOperator)
        {
            // Does not look at Closed, only at Archived, and applies the same user rule as
            // CanArchive.
            return Archived == true && (isSuperOperator || SolverKey == userProviderKey || IsManager(userProviderKey));
        }

        public static string GetTicketREF(int ticketId, TicketTypeEnum ticketType, int ticketTypeIdREF, bool noLeadingZeros = false)
        {
            // Chooses Id or TicketTypeIdREF by the same rule as the TicketREF property, so both
            // give the same text for a given ticket.
            return GetTicketREF(ticketType, ticketType != TicketTypeEnum.EndUserTicket ? ticketTypeIdREF : ticketId, noLeadingZeros);
        }

        public static string GetTicketREF(TicketTypeEnum ticketType, int ticketTypeIdREF, bool noLeadingZeros = false)
        {
            // The temporary Ticket exists only to reuse TicketTypeShortcut; its constructor still
            // creates all the empty collections.
            var ticket = new Ticket { TicketType = ticketType };

            // With noLeadingZeros, Incident 42 gives INC-42; without it the result is INC-000042.
            if (noLeadingZeros)
            {
                return string.Format("{0}-{1}", ticket.TicketTypeShortcut, ticketTypeIdREF);
            }
            else
            {
                return string.Format("{0}-{1:000000}", ticket.TicketTypeShortcut, ticketTypeIdREF);
            }
        }

        public static bool ParseTicketREF(string ticketREF, out TicketTypeEnum ticketType, out int ticketTypeIdREF)
        {
            // Both outputs are set to EndUserTicket and 0 first, so a false return from the shape
            // check leaves them at those defaults.
            ticketREF = ticketREF.Trim();
            ticketType = TicketTypeEnum.EndUserTicket;
            ticketTypeIdREF = 0;

            // Accepts an optional case-insensitive prefix separated from the digits by one hyphen
            // or space, as in inc-000042, CHG 7 or a bare 42. Anything else, such as INC42,
            // returns false.
            var rx = new System.Text.RegularExpressions.Regex(@"^((TIC|INC|REQ|PRO|CHG)[- ])?\d+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (rx.IsMatch(ticketREF))
            {
                var matchedPrefix = System.Text.RegularExpressions.Regex.Match(ticketREF, @"^(TIC|INC|REQ|PRO|CHG)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // A bare number passes the shape check, but with no prefix matched the condition
                // further down fails and false is returned.
                if (matchedPrefix.Success)
                {
                    if (ticketREF.ToUpper().StartsWith("TIC"))
                    {
                        // For a TIC reference the number is the ticket Id, following GetTicketREF,
                        // even though it is returned in ticketTypeIdREF.
                        ticketType = TicketTypeEnum.EndUserTicket;
                    }
                    else if (ticketREF.ToUpper().StartsWith("INC"))
                    {
                        ticketType = TicketTypeEnum.Incident;
                    }
                    else if (ticketREF.ToUpper().StartsWith("REQ"))
                    {
                        ticketType = TicketTypeEnum.ServiceRequest;
                    }
                    else if (ticketREF.ToUpper().StartsWith("PRO"))
                    {
                        ticketType = TicketTypeEnum.Problem;
                    }
                    else if (ticketREF.ToUpper().StartsWith("CHG"))
                    {
                        ticketType = TicketTypeEnum.Change;
                    }
                    else
                    {
                        return false;
                    }
                }

                // The trailing digit run is the number, and leading zeros drop out in parsing, so
                // 000042 becomes 42. A run too large for int fails TryParse and returns false, but
                // by then ticketType already holds the type from the prefix.
                var matchedSuffix = System.Text.RegularExpressions.Regex.Match(ticketREF, @"\d+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                int parsedSuffix;

                if (matchedPrefix.Success && matchedSuffix.Success && int.TryParse(matchedSuffix.Value, out parsedSuffix))
                {
                    ticketTypeIdREF = parsedSuffix;
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
