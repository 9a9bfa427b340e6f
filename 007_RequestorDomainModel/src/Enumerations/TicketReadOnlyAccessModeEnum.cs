namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of users who have access to read a ticket
/// </summary>
public enum TicketReadOnlyAccessModeEnum
{
    /// <summary>
    /// NoOthers
    /// </summary>
    NoOthers = 1,

    /// <summary>
    /// AllOperators
    /// </summary>
    AllOperators = 2,

    /// <summary>
    /// Listed
    /// </summary>
    Listed = 3,
}
