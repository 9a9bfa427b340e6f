namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Enumeration of the ticket types
/// </summary>
public enum TicketSubTypeEnum
{
    /// <summary>
    /// Standard change
    /// </summary>
    StandardChange = 1,

    /// <summary>
    /// Normal change
    /// </summary>
    NormalChange = 2,

    /// <summary>
    /// Emergency change
    /// </summary>
    EmergencyChange = 3,
    None = 0,
}
