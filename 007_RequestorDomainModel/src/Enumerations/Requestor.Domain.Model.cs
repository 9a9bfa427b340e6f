/*
 * Declares the enumerations the domain model uses to name fixed choices as integers, covering
 * approval modes, automation triggers and actions, report columns, notification kinds, scheduler
 * jobs and ticket condition fields. Every member carries an explicit number, so the integer a
 * value converts to is set here and not by member order. Some enums attach a DisplayAttribute
 * whose Name is a resource key looked up on the given ResourceType to give a localized label, and
 * a few attach a DescriptionAttribute with fixed English text. Most carry no metadata. The enums
 * share no state and need no call order.
 */
namespace Requestor.Domain.Model.Enumerations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Labels come from LocalizationRes: DisplayAttribute.GetName reads the property named by Name
    /// on that type, so the lookup fails if a key such as AdUserGroupTypeOperatorGroup is missing
    /// there. NotSpecified is 0, so it is also default(AdUserGroupTypeEnum) and the value of any
    /// unset field of this type.
    /// </summary>
    public enum AdUserGroupTypeEnum
    {
        [Display(Name = "AdUserGroupTypeNotSpecified", ResourceType = typeof(LocalizationRes))]
        NotSpecified = 0,
        [Display(Name = "AdUserGroupTypeOperatorGroup", ResourceType = typeof(LocalizationRes))]
        OperatorGroup = 1,
        [Display(Name = "AdUserGroupTypeInternalGroup", ResourceType = typeof(LocalizationRes))]
        InternalGroup = 2
    }

    /// <summary>
    /// The only member, Tickets, is 0, so the default value of the type is that member.
    /// </summary>
    public enum AgendaTransferTypeEnum
    {
        [Display(Name = "AgendaTransferTypeTickets", ResourceType = typeof(LocalizationRes))]
        Tickets = 0
    }

    /// <summary>
    /// Labels come from DescriptionAttribute, a fixed English string that goes through no resource
    /// lookup. Numbering starts at 1, so default(MibedorPositionEnum), which is 0, matches no named
    /// member, and an unset value reads as 0 rather than WorkshopTechnician.
    /// </summary>
    public enum MibedorPositionEnum
    {
        [Description("Workshop technician")]
        WorkshopTechnician = 1,
        [Description("Technical Support from office")]
        TechnicalSupportFromOffice = 2,
        [Description("Manager")]
        Manager = 3,
        [Description("Other")]
        Other = 4
    }

    /// <summary>
    /// Uses the same scheme as MibedorPositionEnum: fixed English descriptions, values 1 to 4, and
    /// no member at 0.
    /// </summary>
    public enum MibedorStatusEnum
    {
        [Description("Mibedor distributor")]
        MibedorDistributor = 1,
        [Description("Machine user")]
        MachineUser = 2,
        [Description("Mibedor Internal")]
        MibedorInternal = 3,
        [Description("Other")]
        Other = 4
    }

    /// <summary>
    /// ResourceType is a same-named type in the nested Localization namespace. A bare
    /// typeof(ApprovalInitiatorEnum) inside this namespace would bind to this enum itself, so the
    /// qualified name is what points the lookup at the resource type.
    /// </summary>
    public enum ApprovalInitiatorEnum
    {
        [Display(Name = "TypeAndService", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalInitiatorEnum))]
        TypeAndService = 0,
        [Display(Name = "CustomFormFieldItem", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalInitiatorEnum))]
        CustomFormFieldItem = 1,
        [Display(Name = "InventoryConfigurationItem", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalInitiatorEnum))]
        InventoryConfigurationItem = 2
    }

    /// <summary>
    /// There are no attributes, so no display label is declared. Values begin at 1, and 0 is not a
    /// member.
    /// </summary>
    public enum ApprovalItemApprovingObjectSpecialValueEnum
    {
        WorkPositionsOnConfigurationItem = 1,
        SubmitterBossWorkPosition = 2,
        ParentWorkPositionsOfWorkPositionsOnConfigurationItem = 3
    }

    /// <summary>
    /// Labels for values 1 to 6 come from the nested Localization.ApprovalModeEnum type. There is
    /// no 0 member, so an unset value matches no mode.
    /// </summary>
    public enum ApprovalModeEnum
    {
        [Display(Name = "AtLeastOne", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        AtLeastOne = 1,
        [Display(Name = "All", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        All = 2,
        [Display(Name = "MoreThanPercentage", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        MoreThanPercentage = 3,
        [Display(Name = "SequentialUsers", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        SequentialUsers = 4,
        [Display(Name = "SequentialWorkPositions", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        SequentialWorkPositions = 5,
        [Display(Name = "Sequential", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum))]
        Sequential = 6,
        /// <summary>
        /// Unlike the other six members, this one has no DisplayAttribute, so reading that
        /// attribute for this value returns null.
        /// </summary>
        SequentialWorkPositionsInConfigurationItemAndWorkPositions = 7,
    }

    /// <summary>
    /// Phases are numbered 1 to 4 in listed order. Comparing two values as integers, for example
    /// Testing (3) &gt; Preparation (2), therefore matches the listed sequence.
    /// </summary>
    public enum ApprovalStartWorkflowPhaseEnum
    {
        Beginning = 1,
        Preparation = 2,
        Testing = 3,
        Resolution = 4
    }

    /// <summary>
    /// WaitingForApproval is 3, not 0. An unset ApprovalStateEnum field is therefore 0 and equals
    /// none of the three states.
    /// </summary>
    public enum ApprovalStateEnum
    {
        Approved = 1,
        NotApproved = 2,
        WaitingForApproval = 3
    }

    /// <summary>
    /// Labels come from the nested Localization.ArchiveModeEnum type. Values start at 1, so an
    /// unset field (0) is neither mode.
    /// </summary>
    public enum ArchiveModeEnum
    {
        [Display(Name = "FromCreation", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ArchiveModeEnum))]
        FromCreation = 1,
        [Display(Name = "FromClosure", ResourceType = typeof(Requestor.Domain.Model.Enumerations.Localization.ArchiveModeEnum))]
        FromClosure = 2
    }

    public enum AuditEnum
    {
        Inventory = 1
    }

    /// <summary>
    /// Add, Update and Delete take 1 to 3. With no 0 member, Enum.IsDefined returns false for 0,
    /// which separates an unset value from a real operation.
    /// </summary>
    public enum AuditSubTypeEnum
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }

    public enum AutomaticTicketAssignmentMethodEnum
    {
        RoundRobin = 1,
        LoadBalance = 2
    }

    /// <summary>
    /// Values are 2, 3 and 5, leaving gaps at 0, 1 and 4. Casting an integer such as 4 to this type
    /// compiles and runs but gives a value no member names; Enum.IsDefined is what tells such
    /// values apart.
    /// </summary>
    public enum AutomaticTicketAssignmentSolversScopeEnum
    {
        AllOperators = 2,
        OperatorsFromGroups = 3,
        SelectedOperators = 5
    }

    /// <summary>
    /// Members 1 to 21 run without gaps. The last two use underscored names, and because the member
    /// name is what ToString returns and Enum.Parse accepts, renaming them changes the text form of
    /// these values.
    /// </summary>
    public enum AutomationEventActionEnum
    {
        AddTicketTag = 1,
        DeleteTicketTag = 2,
        SetPriority = 3,
        SetForm = 4,
        SetService = 5,
        SetSolver = 6,
        AddNote = 7,
        DeleteTicket = 8,
        CloseTicket = 9,
        SendEmail = 10,
        SetTicketType = 11,
        SetCategory = 12,
        SetSubject = 13,
        AddPrefixToSubject = 14,
        SetSpam = 15,
        SendWebhook = 16,
        CancelPostponementInParentTicket = 17,
        SetBlacklist = 18,
        CreateInvitation = 19,
        Not_add_first_user_message_note_to_ticket = 20,
        Not_add_first_user_message_ticket_to_queue = 21,
    }

    /// <summary>
    /// Values 1 to 11 are contiguous, while Nothing stands apart at 100, so a range test such as
    /// value &lt;= 11 excludes it.
    /// </summary>
    public enum AutomationEventActionValueTypeEnum
    {
        Textbox = 1,
        AddNote = 2,
        DropDownList = 3,
        DropDownListUser = 4,
        Priority = 5,
        Email = 6,
        DropDownListMultiple = 7,
        Webhook = 8,
        DropDownListUserOperator = 9,
        Form = 10,
        Invitation = 11,
        Nothing = 100
    }

    /// <summary>
    /// Ticket, User, Customer and TrackTimeRecord take 1 to 4. The same four areas head the
    /// hundred-blocks of AutomationEventSourceEnum.
    /// </summary>
    public enum AutomationEventAreaTypeEnum
    {
        Ticket = 1,
        User = 2,
        Customer = 3,
        TrackTimeRecord = 4
    }

    /// <summary>
    /// Ticket triggers use 1 to 5, user triggers 101 to 104, customer triggers 201 to 203 and
    /// track-time triggers 301 to 303. Members 6 to 18 and User_Assign2ORG (104) are listed after
    /// those blocks but fall inside them by number. Grouping by value / 100 therefore puts, for
    /// example, Edit_Entity (6) with the ticket triggers and User_Assign2ORG with the user
    /// triggers.
    /// </summary>
    public enum AutomationEventSourceEnum
    {
        CreateNewTicket = 1,
        TicketTimer = 2,
        TicketStateChange = 3,
        TicketCategoryChange = 4,
        TicketCustomFormChange = 5,
        UserCreated = 101,
        UserUpdated = 102,
        UserDeleted = 103,
        CustomerCreated = 201,
        CustomerUpdated = 202,
        CustomerDeleted = 203,
        TrackTimeRecordCreated = 301,
        TrackTimeRecordUpdated = 302,
        TrackTimeRecordDeleted = 303,
        Edit_Entity = 6,
        Delet_Entity = 7,
        Recurrence_Finalize = 8,
        VisualTemplate_Entity = 9,
        User_Assign2ORG = 104,
        SetWorkflow = 10,
        NotifyRole = 11,
        Cancel = 12,
        CancelAll = 13,
        EscalateAction = 14,
        RemindAction = 15,
        ReminderFired = 16,
        WaitForIt = 17,
        MoveTicketToNextStage = 18,
    }

    public enum CalendarSchedulerEventReminderTypeEnum
    {
        Email = 1,
        Notification = 2
    }

    /// <summary>
    /// The single member Unavailable is 0, so it is also the default value.
    /// </summary>
    public enum CalendarSchedulerEventTypeEnum
    {
        Unavailable = 0
    }

    public enum CalendarSchedulerRepresentationType
    {
        NewRequestAddToQueue = 1,
        NewRequestSendToUser = 2,
        Nothing = 3
    }

    /// <summary>
    /// AllOperators is 1 here and in TaskCategoryShareTypeEnum, but 2 in
    /// AutomaticTicketAssignmentSolversScopeEnum. Members with the same name do not share numbers
    /// across all enums.
    /// </summary>
    public enum CalendarSchedulerShareTypeEnum
    {
        AllOperators = 1,
        SelectedOperators = 2
    }

    /// <summary>
    /// CallState is 0 and so the default. Members run from 0 to 8 without gaps.
    /// </summary>
    public enum CallDashboardItemEnum
    {
        CallState = 0,
        CustomFields = 1,
        Categories = 2,
        TicketRelations = 3,
        UserRelation = 4,
        Note = 5,
        TodaysLastCalls = 6,
        SimilarPeopleTickets = 7,
        CallCategoryInfo = 8,
    }

    /// <summary>
    /// Requestor is 0, so an unset CaptchaTypeEnum defaults to it, while the two reCAPTCHA v2
    /// variants need an explicit 1 or 2.
    /// </summary>
    public enum CaptchaTypeEnum
    {
        Requestor = 0,
        ReCaptchaV2CheckBox = 1,
        ReCaptchaV2Invisible = 2
    }

    /// <summary>
    /// Everywhere is 0, so an unset value means availability everywhere.
    /// </summary>
    public enum ChatInternalProfileAvailability
    {
        Everywhere = 0,
        PreLoginOnly = 1,
        PostLoginOnly = 2
    }

    /// <summary>
    /// Available is 0 and so the default; Offline is 3.
    /// </summary>
    public enum ChatMessengerUserStatusEnum
    {
        Available = 0,
        Busy = 1,
        Away = 2,
        Offline = 3
    }

    public enum ChatProfileActionValueTypeEnum
    {
        Textarea = 1,
        Nothing = 2
    }

    public enum ChatProfileAutomationActionEnum
    {
        SendMessage = 1
    }

    public enum ChatProfileAutomationEventConditionFieldEnum
    {
        VisitorIsOnWeb = 1,
        VisitorIsChattingWithOperator = 2,
        VisitorSendMessage = 3,
        NumberOfVisits = 4
    }

    /// <summary>
    /// The twelve operators are numbered 1 to 12. Is through IsLessThan (1 to 4) share numbers with
    /// EmailRuleConditionOperatorEnum, PriorityConditionOperatorEnum and
    /// SlaGoalConditionOperatorEnum, and IsBefore and IsAfter (5, 6) also match
    /// SlaGoalConditionOperatorEnum. Contains, however, is 7 here and 5 in
    /// EmailRuleConditionOperatorEnum, so a cast between those two keeps its meaning only for 1 to
    /// 4.
    /// </summary>
    public enum ChatProfileAutomationEventConditionOperatorEnum
    {
        Is = 1,
        IsNot = 2,
        IsGreaterThan = 3,
        IsLessThan = 4,
        IsBefore = 5,
        IsAfter = 6,
        Contains = 7,
        BeginsWith = 8,
        EndsWith = 9,
        DoesNotContain = 10,
        Yes = 11,
        No = 12
    }

    public enum ChatProfileAutomationEventConditionValueTypeEnum
    {
        Textbox = 1,
        Spinner = 2,
        Nothing = 3,
        SpinnerWithSec = 4
    }

    public enum ChatProfileAutomationEventEventType
    {
        LoadChatWidget = 1,
        SendMessageToChat = 2
    }

    public enum ChatProfileCallOptions
    {
        Audio = 1,
        VideoAndAudio = 2
    }

    public enum ChatProfileCustomFormFieldType
    {
        Text = 1,
        Checkbox = 2
    }

    public enum ChatProfileDisplayStyleTypeEnum
    {
        Small = 1,
        Rectangle = 2
    }

    public enum ChatProfilePositionEnum
    {
        RightBottom = 1,
        LeftBottom = 2,
        RightMiddle = 3,
        LeftMiddle = 4
    }

    public enum ChatProfileSoundsEnum
    {
        Sound1 = 1,
        Sound2 = 2,
        Sound3 = 3,
        Sound4 = 4,
        Sound5 = 5
    }

    public enum ChatProfileWindowSizeEnum
    {
        Small = 1,
        Medium = 2,
        Large = 3
    }

    /// <summary>
    /// Plain columns take 1 to 62, with no 11 or 61. Custom-field columns take 100, custom-form
    /// columns 200 and 201, SLA columns 300 to 305, and Priority and Categories 400 and 401. None
    /// is 0 and so the default. Members are not in numeric order, and Enum.GetValues returns values
    /// sorted by unsigned magnitude. It therefore yields None first and places
    /// CountTicketNotCloseOnTimeFAIL (55) right after Products (53), not after Categories.
    /// </summary>
    public enum ColumnFieldEnum
    {
        Subject = 1,
        ID = 2,
        ReportedBy = 3,
        Operator = 4,
        Service = 5,
        Created = 6,
        Customer = 7,
        Deadline = 8,
        Progress = 9,
        TicketState = 10,
        CreatedBefore = 12,
        TrackTimeSum = 13,
        TaskTrackTimeSum = 14,
        Department = 15,
        MarkedAsSolved = 16,
        Closed = 17,
        TicketEscalationState = 18,
        GroupByCount = 19,
        GroupBySumWatchTime = 20,
        GroupByAvgTrackTime = 21,
        GroupByMin = 22,
        GroupByMax = 23,
        TicketType = 24,
        TicketSource = 25,
        GroupByCountOpen = 26,
        GroupByCountClose = 27,
        TicketSummaryState = 28,
        TicketCountAdd = 29,
        TicketCountSolved = 30,
        TicketCountClosed = 31,
        TimeToMarkedAsSolved = 32,
        TimeToClosed = 33,
        ApprovalBeginToSolve = 34,
        ApprovalResolution = 35,
        GroupByDeadlineOpen = 36,
        GroupByDeadlineClose = 37,
        GroupByDeadlineDiscusses = 38,
        GroupByDeadlineWithoutTerm = 39,
        ReportedByLastNameFirst = 40,
        OperatorLastNameFirst = 41,
        TicketVote = 42,
        Specialist = 43,
        ApprovalPreparationDone = 44,
        ApprovalTesting = 45,
        TicketTags = 46,
        LastActivityDate = 47,
        TicketFirstMessage = 48,
        CustomerAndUserTags = 49,
        PortalPath = 50,
        Satisfaction = 51,
        StartedSolving = 52,
        Products = 53,
        ProductsCategories = 54,
        CustomField = 100,
        CustomFormField = 200,
        CustomFormFieldGroupedByTitle = 201,
        Sla = 300,
        SlaInTimeCount = 301,
        SlaBreachedCount = 302,
        SlaGoalTimeOut = 303,
        SlaOverTime = 304,
        SlaAll = 305,
        Priority = 400,
        Categories = 401,
        CountTicketNotCloseOnTimeFAIL = 55,
        CountTicketWithoutSLAAchieved = 56,
        CountTicketWithoutSLABreached = 57,
        SumBillingDuration = 58,
        SumTrackTime = 59,
        Facebook = 60,
        CreatedDate = 62,
        None = 0,
    }

    public enum CompanyOrganizationNodeEnum
    {
        WorkPosition = 1,
        Department = 2
    }

    public enum ConfigurationItemFromEnum
    {
        Web = 1,
        Import = 2
    }

    public enum ConfigurationItemRelationEnum
    {
        Manual = 1,
        System = 2
    }

    public enum ContentTypeEnum
    {
        Json = 1,
        Xml = 2
    }

    /// <summary>
    /// Members are numbered 1 to 42 without gaps in listed order, and none is 0.
    /// </summary>
    public enum DashboardItemEnum
    {
        TopTags = 1,
        NewTickets = 2,
        AverageTickets = 3,
        Priority = 4,
        Satisfaction = 5,
        AverageFirstAssignTime = 6,
        NumberOfMessages = 7,
        AverageTicketMessages = 8,
        AverageTicketMessagesNeededToCloseTicket = 9,
        NumberOfTicketsInService = 10,
        NumberOfTicketsInSummaryStates = 11,
        NewTicketsBySource = 12,
        NewTicketsBySolver = 13,
        NumberOfTicketsForCustomer = 14,
        NewTicketsByCustomer = 15,
        SlaPerformance = 16,
        SlaPerformanceTime = 17,
        TopCategoryItems = 18,
        CategoryItemsTime = 19,
        NumberOfCallsTime = 20,
        NumberOfRequestsWithCallTime = 21,
        NumberOfChats = 22,
        NumberOfChatsTime = 23,
        NumberOfChatsByOperators = 24,
        ChatHostWaitingLengthTime = 25,
        ChatLengthTime = 26,
        ChatConversationLengthTime = 27,
        ChatMessagesCountTime = 28,
        NumberOfChatOfflineFormsTime = 29,
        ChatCallsCountTime = 30,
        ChatCallsLengthTime = 31,
        NumberOfUsersAndCustomersInProduct = 32,
        NumberOfUsersAndCustomersInCategory = 33,
        NumberOfTicketWithProductInTime = 34,
        NumberOfTicketWithProductCategoryInTime = 35,
        ProductNumberOfTicket = 36,
        ProductCategoryNumberOfTicket = 37,
        AverageDuration = 38,
        LongestDuration = 39,
        ShortestDuration = 40,
        TotalDuration = 41,
        ChatVolume = 42,
    }

    /// <summary>
    /// SingleColumn to FourColumn equal their column count (1 to 4). OneRowAndTwoColumn is 5 and
    /// does not follow that pattern, so the value cannot be read as a column count for every
    /// member.
    /// </summary>
    public enum DashboardLayoutEnum
    {
        SingleColumn = 1,
        TwoColumn = 2,
        ThreeColumn = 3,
        FourColumn = 4,
        OneRowAndTwoColumn = 5
    }

    public enum DashboardShareEnum
    {
        Private = 1,
        Sharing = 2
    }

    /// <summary>
    /// Current periods take 1 to 5 and previous periods 6 to 8. ThisWeek (3) pairs with
    /// PreviousWeek (6), ThisMonth (4) with PreviousMonth (7) and ThisYear (5) with PreviousYear
    /// (8), each three apart, while Today (1) and Yesterday (2) are adjacent instead.
    /// </summary>
    public enum DatePeriodEnum
    {
        Today = 1,
        Yesterday = 2,
        ThisWeek = 3,
        ThisMonth = 4,
        ThisYear = 5,
        PreviousWeek = 6,
        PreviousMonth = 7,
        PreviousYear = 8
    }

    /// <summary>
    /// To, Cc, Bcc and ReplyTo take 1 to 4. No member is 0, so an unset value names no recipient
    /// kind.
    /// </summary>
    public enum EmailAddressRecipientTypeEnum
    {
        To = 1,
        Cc = 2,
        Bcc = 3,
        ReplyTo = 4
    }

    public enum EmailBlackListActionEnum
    {
        BlockEmail = 1,
        MarkTicketAsSpam = 2
    }

    public enum EmailBlackListItemTypeEnum
    {
        EmailAddress = 1,
        EmailDomain = 2
    }

    public enum EmailNotificationDependsOnEnum
    {
        ServiceMailbox = 1,
        Service = 2
    }

    public enum EmailRuleConditionFieldEnum
    {
        SenderName = 1,
        SenderEmailAddress = 2,
        RecipientName = 3,
        RecipientEmailAddress = 4,
        Subject = 5,
        CcRecipientEmail = 6,
        BccRecipientEmail = 7,
        Body = 8,
        PlainTextBody = 9,
        HtmlBody = 10,
        AttachmentNames = 11,
        AttachmentSize = 12,
        TotalAttachmentsSize = 13,
        NumberOfAttachments = 14
    }

    public enum EmailRuleConditionOperatorEnum
    {
        Is = 1,
        IsNot = 2,
        IsGreaterThan = 3,
        IsLessThan = 4,
        Contains = 5,
        BeginsWith = 6,
        EndsWith = 7,
        DoesNotContain = 8
    }

    /// <summary>
    /// Spinner is 1 and Textbox 2, the reverse of ChatProfileAutomationEventConditionValueTypeEnum,
    /// where Textbox is 1 and Spinner 2. An integer cast between the two therefore swaps them.
    /// </summary>
    public enum EmailRuleConditionValueTypeEnum
    {
        Spinner = 1,
        Textbox = 2
    }

    public enum EmailServerTypeEnum
    {
        POP3 = 1,
        IMAP = 2,
        EWS = 3
    }

    /// <summary>
    /// Each value equals the number in its name, for example E90 is 90, so (int)value gives that
    /// number directly. Never is 0 and so the default. Labels are keys in LocalizationRes.
    /// </summary>
    public enum ExpirationEnum
    {
        [Display(Name = "PasswordPolicyNever", ResourceType = typeof(LocalizationRes))]
        Never = 0,
        [Display(Name = "PasswordPolicyE30", ResourceType = typeof(LocalizationRes))]
        E30 = 30,
        [Display(Name = "PasswordPolicyE60", ResourceType = typeof(LocalizationRes))]
        E60 = 60,
        [Display(Name = "PasswordPolicyE90", ResourceType = typeof(LocalizationRes))]
        E90 = 90,
        [Display(Name = "PasswordPolicyE180", ResourceType = typeof(LocalizationRes))]
        E180 = 180,
        [Display(Name = "PasswordPolicyE365", ResourceType = typeof(LocalizationRes))]
        E365 = 365
    }

    /// <summary>
    /// Post is 1 and Get 2, so an unset value (0) is neither method.
    /// </summary>
    public enum FormMethodEnum
    {
        Post = 1,
        Get = 2
    }

    /// <summary>
    /// Each value equals the count in its name, for example Two is 2 and Ten is 10. There is no 0,
    /// 1, 6, 8 or 9, so casting an integer such as 6 yields an unnamed value.
    /// </summary>
    public enum IconTypeEnum
    {
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Seven = 7,
        Ten = 10
    }

    /// <summary>
    /// Guid is 0, so an unset value selects it.
    /// </summary>
    public enum IdentificationDataEnum
    {
        Guid = 0,
        UserName = 1,
        Email = 2
    }

    public enum IframeAreaEnum
    {
        TicketView = 1
    }

    /// <summary>
    /// High is 1 and Low 3, so a smaller number means higher impact, and an ascending sort by value
    /// lists High first.
    /// </summary>
    public enum ImpactEnum
    {
        High = 1,
        Medium = 2,
        Low = 3
    }

    public enum InventoryCategoryAndFieldTypeEnum
    {
        SystemHw = 1,
        SystemSw = 2,
        SystemComputers = 3,
        SystemComponents = 4,
        SystemDomains = 5,
        Manual = 6,
        SystemName = 7,
        SystemCost = 8,
        SystemText = 9,
        SystemVersion = 10,
        SystemInstallDate = 11,
        SystemMemory = 12,
        SystemIpAddress = 13,
        SystemProductKey = 14,
        SystemOs = 15,
        SystemPublisher = 16,
        SystemProcessor = 17,
        SystemStorages = 18,
        SystemRam = 19,
        SystemVideos = 20,
        SystemPrinters = 21,
        SystemMonitors = 22,
        SystemDescription = 23,
        SystemManufacture = 24,
        SystemType = 25,
        SystemDriver = 26,
        SystemResolution = 27,
        SystemChipset = 28,
        SystenNumSlots = 29,
        SystemSpeed = 30,
        SystemCapacity = 31,
        SystemFrequency = 32,
        SystemProductAndVendor = 33,
        MainItem = 34,
    }

    public enum InventoryFieldTypeEnum
    {
        Text = 1,
        Number = 2,
        Checkbox = 3,
        DateTime = 4,
        DropDown = 5,
        Decimal = 6,
        CheckboxList = 7,
        Textarea = 8,
        Attachments = 9,
        Pictures = 10,
        ProductAndVendor = 11,
        Signature = 12,
        Email = 13,
    }

    /// <summary>
    /// RequestorVerification is 0 and so the default.
    /// </summary>
    public enum JWTSignatureVerificationEnum
    {
        RequestorVerification = 0,
        ClientVerification = 1
    }

    public enum KnowledgeBaseVisibilityTypeEnum
    {
        Everyone = 1,
        OperatorsOnly = 2,
        CustomRights = 3,
        Public = 4,
        LoadUsers = 5,
    }

    public enum LineGraphTypeEnum
    {
        Day = 1,
        Week = 2,
        Month = 3,
        Year = 4
    }

    /// <summary>
    /// Values are minutes, as Hour1 = 60, Hour2 = 120 and Hour3 = 180 show, so (int)value converts
    /// any member to minutes. For example, TimeSpan.FromMinutes((int)LockTimeEnum.Hour2) is two
    /// hours. With no 0 member, an unset value matches none. Labels are keys in LocalizationRes.
    /// </summary>
    public enum LockTimeEnum
    {
        [Display(Name = "PasswordPolicyMin1", ResourceType = typeof(LocalizationRes))]
        Min1 = 1,
        [Display(Name = "PasswordPolicyMin3", ResourceType = typeof(LocalizationRes))]
        Min3 = 3,
        [Display(Name = "PasswordPolicyMin5", ResourceType = typeof(LocalizationRes))]
        Min5 = 5,
        [Display(Name = "PasswordPolicyMin10", ResourceType = typeof(LocalizationRes))]
        Min10 = 10,
        [Display(Name = "PasswordPolicyMin30", ResourceType = typeof(LocalizationRes))]
        Min30 = 30,
        [Display(Name = "PasswordPolicyHour1", ResourceType = typeof(LocalizationRes))]
        Hour1 = 60,
        [Display(Name = "PasswordPolicyHour2", ResourceType = typeof(LocalizationRes))]
        Hour2 = 120,
        [Display(Name = "PasswordPolicyHour3", ResourceType = typeof(LocalizationRes))]
        Hour3 = 180
    }

    /// <summary>
    /// Values fall into blocks: ticket notifications 1 to 24, user account 40 to 46, calendar 50
    /// and 51, satisfaction 60, tasks 70 and 71, incidents 201 to 231, service requests 301 to 327,
    /// problems 401 to 414 and changes 501 to 515. Within a block, members are not in numeric
    /// order, and every block has gaps. A value inside a block's range, such as 203 or 41,
    /// therefore need not be a member.
    /// </summary>
    public enum NotificationResourceEnum
    {
        TicketMessageAdded = 1,
        TicketMessageEdited = 2,
        TicketOperatorChanged = 3,
        TicketOperatorChangedByAutomation = 4,
        TicketCreated = 10,
        TicketCreatedByOperator = 11,
        TicketConverted = 12,
        TicketDeadlineWarning = 13,
        TicketInvitationCreated = 14,
        TicketClosed = 15,
        TicketSlaEscalated = 16,
        TicketApprovalVoteInvitation = 17,
        IncomingEmailTicketCreated = 20,
        IncomingEmailNotAccepted = 21,
        ShieldedRequestorReply = 22,
        ShieldedTicketClosed = 23,
        TicketReminder = 24,
        UserAwaitingForApprovalRejectUser = 40,
        UserAwaitingForApprovalAdminNotification = 42,
        UserNewAccountCreated = 43,
        UserPasswordResetByAdmin = 44,
        UserEmailInvitation = 45,
        UserEmailVerification = 46,
        CalendarSchedulerEventClassic = 50,
        CalendarSchedulerEventUnavailability = 51,
        SatisfactionCompleted = 60,
        TaskAssignedToMe = 70,
        TaskReminder = 71,
        IncidentAssigned = 201,
        IncidentAssignedByATA = 222,
        IncidentAssignedByAutomation = 224,
        IncidentRefusedAssigning = 202,
        IncidentConfirmedAssigning = 204,
        IncidentAnalyzed = 219,
        IncidentSuspended = 207,
        IncidentCompleted = 208,
        IncidentPostponed = 220,
        IncidentCanceledPostponement = 221,
        IncidentCanceledPostponementByAutomation = 223,
        IncidentFinishedSolution = 211,
        IncidentRefusedSolution = 212,
        IncidentAcceptedSolution = 214,
        IncidentFunctionEscalated = 216,
        IncidentFunctionEscalatedTakenFromQueue = 217,
        IncidentReactivated = 218,
        ServiceRequestAssigned = 301,
        ServiceRequestAssignedByATA = 320,
        ServiceRequestAssignedByAutomation = 324,
        ServiceRequestRefusedAssigning = 302,
        ServiceRequestConfirmedAssigning = 304,
        ServiceRequestAnalyzed = 319,
        ServiceRequestSuspended = 307,
        ServiceRequestCompleted = 308,
        ServiceRequestPostponed = 311,
        ServiceRequestCanceledPostponement = 312,
        ServiceRequestCanceledPostponementByAutomation = 323,
        ServiceRequestFinishedSolution = 313,
        ServiceRequestRefusedSolution = 314,
        ServiceRequestAcceptedSolution = 316,
        ServiceRequestFunctionEscalated = 321,
        ServiceRequestFunctionEscalatedTakenFromQueue = 322,
        ServiceRequestReactivated = 318,
        ProblemAssigned = 401,
        ProblemAssignedByAutomation = 414,
        ProblemInvestigated = 402,
        ProblemPostponed = 403,
        ProblemCanceledPostponement = 404,
        ProblemCanceledPostponementByAutomation = 413,
        ProblemReasonFound = 405,
        ProblemRefusedReason = 406,
        ProblemAcceptedReason = 408,
        ProblemCreatedRFC = 409,
        ProblemFinishedChangeManagement = 410,
        ProblemReactivated = 412,
        ChangeAssigned = 501,
        ChangeAssignedByAutomation = 515,
        ChangePreparationFinished = 504,
        ChangePreparationRejected = 505,
        ChangePreparationAccepted = 507,
        ChangeImplementationFinished = 509,
        ChangeImplementationRejected = 510,
        ChangeImplementationAccepted = 512,
        ChangeReactivated = 514,
        Issue_NotificationOnSpecialistSolverChange = 231,
        Request_NotificationOnSpecialistSolverChange = 327,
    }

    public enum OperationTicketSplitEnum
    {
        SplitToNewTicket = 0,
        MoveToExistingTicket = 1
    }

    /// <summary>
    /// Diff1 to Diff5 equal 1 to 5, and their labels are keys in LocalizationRes. No member is 0,
    /// so the default matches none.
    /// </summary>
    public enum PasswordHistoryDifferenceEnum
    {
        [Display(Name = "PasswordPolicyDiff1", ResourceType = typeof(LocalizationRes))]
        Diff1 = 1,
        [Display(Name = "PasswordPolicyDiff2", ResourceType = typeof(LocalizationRes))]
        Diff2 = 2,
        [Display(Name = "PasswordPolicyDiff3", ResourceType = typeof(LocalizationRes))]
        Diff3 = 3,
        [Display(Name = "PasswordPolicyDiff4", ResourceType = typeof(LocalizationRes))]
        Diff4 = 4,
        [Display(Name = "PasswordPolicyDiff5", ResourceType = typeof(LocalizationRes))]
        Diff5 = 5
    }

    /// <summary>
    /// Basic is 0 and so the default.
    /// </summary>
    public enum PasswordPolicyTypeEnum
    {
        Basic = 0,
        Advance = 1,
        Custom = 2
    }

    /// <summary>
    /// TicketType 1, Source 3, TicketService 5, TicketClient 6 and Customer 7 have the same numbers
    /// as the same-named members of SlaGoalConditionFieldEnum. 2 and 4 are not members here.
    /// </summary>
    public enum PriorityConditionFieldEnum
    {
        TicketType = 1,
        Source = 3,
        TicketService = 5,
        TicketClient = 6,
        Customer = 7
    }

    public enum PriorityConditionOperatorEnum
    {
        Is = 1,
        IsNot = 2,
        IsGreaterThan = 3,
        IsLessThan = 4
    }

    /// <summary>
    /// Critical is 1 and VeryLow 5, so lower numbers rank higher. RiskCategoryEnum uses the same
    /// five names with the same numbers.
    /// </summary>
    public enum PriorityEnum
    {
        Critical = 1,
        High = 2,
        Medium = 3,
        Low = 4,
        VeryLow = 5
    }

    /// <summary>
    /// SimplePriority is 0 and so the default.
    /// </summary>
    public enum PriorityTypeEnum
    {
        SimplePriority = 0,
        PriorityMatrix = 1
    }

    /// <summary>
    /// High, Medium and Low take 1 to 3 as in ImpactEnum, with not_sure added at 4. That
    /// underscored name is what ToString returns for it.
    /// </summary>
    public enum ProbabilityEnum
    {
        High = 1,
        Medium = 2,
        Low = 3,
        not_sure = 4,
    }

    public enum ReportGraphTypeEnum
    {
        PieGraph = 1,
        BarGraph = 2,
        LineGraph = 3,
        ColumnGraph = 4,
        PieGraph3d = 5,
        PieGraphDonut3d = 6,
        ColumnGraph3d = 7,
        WithoutGraph = 8
    }

    public enum ReportTypeEnum
    {
        ListReport = 1,
        GroupBy = 2,
        Time = 3
    }

    /// <summary>
    /// Modules are numbered 1 to 12 without gaps, with no 0 member.
    /// </summary>
    public enum RequestorModuleEnum
    {
        Customers = 1,
        Reports = 2,
        KnowledgeBase = 3,
        Documents = 4,
        CalendarScheduler = 5,
        Inventory = 6,
        Notes = 7,
        Dashboards = 8,
        Events = 9,
        TrackTimeRecords = 10,
        Tasks = 11,
        Products = 12
    }

    public enum RiskCategoryEnum
    {
        Critical = 1,
        High = 2,
        Medium = 3,
        Low = 4,
        VeryLow = 5
    }

    public enum SatisfactionEvaluationType
    {
        Questions = 1,
        TickedClosed = 2
    }

    public enum SatisfactionMetricsEnum
    {
        Average = 1,
        Nps = 2,
        Csat = 3,
        CES = 4,
    }

    public enum SatisfactionQuestionType
    {
        LinkWithQuestion = 1,
        LinkWithQuestionAndIcons = 2
    }

    /// <summary>
    /// Twenty contiguous values from 1 to 20, one for each listed kind.
    /// </summary>
    public enum SchedulerLogTypeEnum
    {
        SendEmailQueue = 1,
        ReceiveFromMailboxes = 2,
        MakeDeadlineWarningNotifications = 3,
        LuceneSearchForIndexer = 4,
        LuceneKnowledgeBaseIndexer = 5,
        Automations = 6,
        TicketSchedulerLog = 7,
        SlaEscalations = 8,
        PushNotifications = 9,
        Archiving = 10,
        CalendarSchedulerReminders = 11,
        Satisfaction = 12,
        Survey = 13,
        TaskReminders = 14,
        FENROMEX = 15,
        AutomaticTicketAssignments = 16,
        ClearingSpam = 17,
        TicketReminder = 18,
        TicketPosponementCancel = 19,
        SendWebhookQueue = 20
    }

    public enum ServiceEmailFromAddressRestrictionEnum
    {
        AllAvailable = 1,
        AccordingToServiceMailboxes = 2,
        CustomSelection = 3
    }

    public enum ServiceMailboxEventTypeEnum
    {
        Success = 1,
        AutomaticReply = 2,
        Account = 3,
        Unsuccess = 4,
        Error = 5,
        CyclicEmail = 6,
        Bounce = 7,
        Duplicity = 8
    }

    public enum ServiceMailboxMessageHistoryEnum
    {
        DoNotAddHistory = 1,
        AlwaysAddHistory = 2,
        OperatorDecides = 3
    }

    /// <summary>
    /// Descriptions are fixed English titles, not localized. With no 0 member, an unset value is 0
    /// and has no description.
    /// </summary>
    public enum SexEnum
    {
        [Description("Mr.")]
        Male = 1,
        [Description("Mrs.")]
        Female = 2
    }

    /// <summary>
    /// Priority (103) matches TicketConditionFieldEnum's Priority, but Category is 104 here and 106
    /// there, and TicketType is 1 here and 12 there. Integer casts between these two enums
    /// therefore do not keep field meaning.
    /// </summary>
    public enum SlaGoalConditionFieldEnum
    {
        TicketType = 1,
        TicketSummaryState = 2,
        Source = 3,
        TicketService = 5,
        TicketClient = 6,
        Customer = 7,
        TicketOperator = 8,
        CustomerGroup = 9,
        Priority = 103,
        Category = 104
    }

    public enum SlaGoalConditionOperatorEnum
    {
        Is = 1,
        IsNot = 2,
        IsGreaterThan = 3,
        IsLessThan = 4,
        IsBefore = 5,
        IsAfter = 6
    }

    public enum SurveyDisplayEnum
    {
        MoreLines = 1,
        OneLine = 2,
        List = 3,
        Long = 4,
        Short = 5
    }

    public enum SurveyQuestionTypeEnum
    {
        Radios = 1,
        Checkboxes = 2,
        Text = 3,
        Stars = 4,
        MatrixRadios = 5,
        MatrixCheckboxes = 6,
        DropdownList = 7,
    }

    public enum SurveyTypeEnum
    {
        Form = 1
    }

    public enum TaskCategoryShareTypeEnum
    {
        AllOperators = 1,
        SelectedOperators = 2
    }

    /// <summary>
    /// High is 1 and Low 3, the same scheme as ImpactEnum, so a lower value means higher priority.
    /// </summary>
    public enum TaskPriorityEnum
    {
        High = 1,
        Medium = 2,
        Low = 3
    }

    /// <summary>
    /// Values start at 3, so 0, 1 and 2 are not members. The upper-case names are what ToString and
    /// Enum.Parse use, while ObjectCategorySolver (8) has ordinary casing.
    /// </summary>
    public enum TicketActionSpecialValueEnum
    {
        TICKET_SUBMITTER = 3,
        TICKET_SOLVER = 4,
        TICKET_MANAGER = 5,
        SERVICE_OPERATORS = 6,
        ASSIGNED_TEAM = 7,
        ObjectCategorySolver = 8,
    }

    /// <summary>
    /// The six change kinds take 1 to 6, with none at 0.
    /// </summary>
    public enum TicketChangeEnum
    {
        NewMessageAdded = 1,
        TicketRead = 2,
        TicketStateChanged = 3,
        NewStickyNoteAdded = 4,
        NewPrivateStickyNoteAdded = 5,
        MessageUpdated = 6,
    }

    /// <summary>
    /// Plain fields take 1 to 36 without gaps, while Priority, CustomFormField,
    /// SubmitterCustomerField and Category take 103 to 106. Members 27 to 36 are listed after that
    /// block, so listed order is not numeric order, and Enum.GetValues returns 27 to 36 before 103.
    /// </summary>
    public enum TicketConditionFieldEnum
    {
        SenderName = 1,
        RecipientName = 2,
        SenderEmail = 3,
        RecipientEmail = 4,
        TicketSubject = 5,
        TicketFirstMessage = 6,
        Customer = 7,
        Submitter = 8,
        Solver = 9,
        TicketService = 10,
        Source = 11,
        TicketType = 12,
        Created = 13,
        MailboxEmail = 14,
        PortalItem = 15,
        PortalCategory = 16,
        TimeSpanSinceUpdate = 17,
        TimeSpanTillDeadLine = 18,
        TimeSpanSinceSolved = 19,
        TimeSpanWithoutSolver = 20,
        TicketSummaryState = 21,
        DepartmentParent = 22,
        DepartmentIndirectParent = 23,
        Product = 24,
        ProductCategory = 25,
        TicketState = 26,
        Priority = 103,
        CustomFormField = 104,
        SubmitterCustomerField = 105,
        Category = 106,
        BreachTime = 27,
        ReactionTime = 28,
        ResolveTime = 29,
        LogTime = 30,
        WatchList = 31,
        CreatedBy = 32,
        ApprovalResponsibleUserOrRole = 33,
        FirstResponseBy = 34,
        ClosedBy = 35,
        Flags = 36,
    }
}
