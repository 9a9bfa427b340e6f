namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Ticket messages order
/// </summary>
public enum TicketMessagesOrderEnum
{
    /// <summary>
    /// Ascending
    /// </summary>
    Ascending = 1,

    /// <summary>
    /// Descending
    /// </summary>
    Descending = 2,

    /// <summary>
    /// Descending with first up
    /// </summary>
    DescendingFirstUp = 3,
    ChatOrder = 4,
}
