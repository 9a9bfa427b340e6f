namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of the right box on the ticket page
/// </summary>
public enum TicketRightBoxTypeEnum
{
    /// <summary>
    /// Main
    /// </summary>
    Main = 1,

    /// <summary>
    /// Requester
    /// </summary>
    Requester = 2,

    /// <summary>
    /// Tags
    /// </summary>
    Tags = 3,

    /// <summary>
    /// Relations
    /// </summary>
    Relations = 4,

    /// <summary>
    /// Calendar
    /// </summary>
    Calendar = 5,

    /// <summary>
    /// TrackTime
    /// </summary>
    TrackTime = 6,

    /// <summary>
    /// Inventory
    /// </summary>
    Inventory = 7,

    /// <summary>
    /// UserAccesses
    /// </summary>
    UserAccesses = 8,

    /// <summary>
    /// WatchingUsers
    /// </summary>
    WatchingUsers = 9,

    /// <summary>
    /// MainTimeEvents
    /// </summary>
    MainTimeEvents = 10,

    /// <summary>
    /// Attachments
    /// </summary>
    Attachments = 11,

    /// <summary>
    /// Tasks
    /// </summary>
    Tasks = 12,

    /// <summary>
    /// ChangeRiskCategory
    /// </summary>
    ChangeRiskCategory = 13,

    /// <summary>
    /// GalsabexPackages
    /// </summary>
    GalsabexPackages = 14,

    /// <summary>
    /// Categories
    /// </summary>
    Categories = 15,

    /// <summary>
    /// Iframes
    /// </summary>
    Iframes = 16,

    /// <summary>
    /// CallSessions
    /// </summary>
    CallSessions = 17,

    /// <summary>
    /// Solver
    /// </summary>
    Solver = 18,

    /// <summary>
    /// Products
    /// </summary>
    Products = 19,

    /// <summary>
    /// Invitations
    /// </summary>
    Invitations = 20,
    Messages = 21,
    RelatedPages = 22,
    CallUserBox = 23,
    UserDisplayFormField = 24,
    UserOperatorRoleDisplayFormField = 25,
    CallButtons = 26,
}
