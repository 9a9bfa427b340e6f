namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Ticket's urgency
/// </summary>
public enum UrgencyEnum
{
    /// <summary>
    /// High
    /// </summary>
    High = 1,

    /// <summary>
    /// Medium
    /// </summary>
    Medium = 2,

    /// <summary>
    /// Low
    /// </summary>
    Low = 3,
}
