namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// The view rule field 
/// </summary>
public enum ViewRuleFieldEnum
{
    /// <summary>
    /// TicketType
    /// </summary>
    TicketType = 1,

    /// <summary>
    /// TicketSummaryState
    /// </summary>
    TicketSummaryState = 2,

    /// <summary>
    /// Source
    /// </summary>
    Source = 3,

    /// <summary>
    /// TicketService
    /// </summary>
    TicketService = 5,

    /// <summary>
    /// TicketClient
    /// </summary>
    TicketClient = 6,

    /// <summary>
    /// Customer
    /// </summary>
    Customer = 7,

    /// <summary>
    /// TicketOperator
    /// </summary>
    TicketOperator = 8,

    /// <summary>
    /// OperatorGroup
    /// </summary>
    OperatorGroup = 9,

    /// <summary>
    /// Invited
    /// </summary>
    Invited = 12,

    /// <summary>
    /// HoursSinceUpdate
    /// </summary>
    HoursSinceUpdate = 10,

    /// <summary>
    /// HoursTillDeadLine
    /// </summary>
    HoursTillDeadLine = 11,

    /// <summary>
    /// CreatedDate
    /// </summary>
    CreatedDate = 13,

    /// <summary>
    /// CreatedPeriod
    /// </summary>
    CreatedPeriod = 14,

    /// <summary>
    /// Department
    /// </summary>
    Department = 15,

    /// <summary>
    /// MarkedAsSolvedDate
    /// </summary>
    MarkedAsSolvedDate = 16,

    /// <summary>
    /// ClosedDate
    /// </summary>
    ClosedDate = 17,

    /// <summary>
    /// TicketSpecialist
    /// </summary>
    TicketSpecialist = 18,

    /// <summary>
    /// Subject
    /// </summary>
    Subject = 19,

    /// <summary>
    /// TicketUserMessageRead
    /// </summary>
    TicketUserMessageRead = 20,

    /// <summary>
    /// TicketTags
    /// </summary>
    TicketTags = 21,

    /// <summary>
    /// LastActivityDate
    /// </summary>
    LastActivityDate = 22,

    /// <summary>
    /// UserAndCompanyTags
    /// </summary>
    UserAndCompanyTags = 23,

    /// <summary>
    /// InventoryConfigurationItem
    /// </summary>
    InventoryConfigurationItem = 24,

    /// <summary>
    /// TicketStates
    /// </summary>
    TicketStates = 25,

    /// <summary>
    /// TicketEscalationState
    /// </summary>
    TicketEscalationState = 26,

    /// <summary>
    /// TicketCreatedByOperator
    /// </summary>
    TicketCreatedByOperator = 27,

    /// <summary>
    /// Spam
    /// </summary>
    Spam = 28,

    /// <summary>
    /// Watched
    /// </summary>
    Watched = 29,

    /// <summary>
    /// ApprovalName
    /// </summary>
    ApprovalName = 30,

    /// <summary>
    /// ApprovalState
    /// </summary>
    ApprovalState = 31,

    /// <summary>
    /// ApprovalUser
    /// </summary>
    ApprovalUser = 32,

    /// <summary>
    /// PostponedDate
    /// </summary>
    PostponedDate = 33,

    /// <summary>
    /// PostponedPeriod
    /// </summary>
    PostponedPeriod = 34,

    /// <summary>
    /// ReminderDate
    /// </summary>
    ReminderDate = 35,
    
    /// <summary>
    /// ReminderPeriod
    /// </summary>
    ReminderPeriod = 36,

    /// <summary>
    /// Portal
    /// </summary>
    Portal = 37,

    /// <summary>
    /// Products
    /// </summary>
    Products = 38,

    /// <summary>
    /// ProductsCategories
    /// </summary>
    ProductsCategories = 39,

    /// <summary>
    /// CustomField
    /// </summary>
    CustomField = 100,

    /// <summary>
    /// CustomFormField
    /// </summary>
    CustomFormField = 101,

    /// <summary>
    /// SLA
    /// </summary>
    Sla = 102,

    /// <summary>
    /// Priority
    /// </summary>
    Priority = 103,

    /// <summary>
    /// Category
    /// </summary>
    Category = 104,
    _last_message_author = 74,
}
