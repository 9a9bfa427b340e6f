namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of when the triggers ends when adding or editing
/// </summary>
public enum TicketSchedulerEndTypeEnum
{
    /// <summary>
    /// Never
    /// </summary>
    Never = 1,

    /// <summary>
    /// On
    /// </summary>
    On = 2,
}
