namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Specifies how new messages are added to tickets in queue
/// </summary>
public enum TicketMessageAddingWhenInQueueBahaviorEnum
{
    /// <summary>
    /// NoRestrictions
    /// </summary>
    NoRestrictions = 1,

    /// <summary>
    /// DenyAddingPublicMessage
    /// </summary>
    DenyAddingPublicMessage = 2,

    /// <summary>
    /// SetAsSolver
    /// </summary>
    SetAsSolver = 3,
}
