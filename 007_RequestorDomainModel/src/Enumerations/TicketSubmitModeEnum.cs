namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Ticket submit mode
/// </summary>
public enum TicketSubmitModeEnum
{
    /// <summary>
    /// Standard
    /// </summary>
    Standard = 1,

    /// <summary>
    /// Email
    /// </summary>
    Email = 2,
}
