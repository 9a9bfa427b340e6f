namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Enumeration of the ticket's invitation types
/// </summary>
public enum TicketInvitationTypeEnum
{
    /// <summary>
    /// Basic		 
    /// </summary>
    Basic = 1,

    /// <summary>
    /// FromEmail
    /// </summary>
    FromEmail = 2,

    /// <summary>
    /// FromMerge
    /// </summary>
    FromMerge = 3,
    /// Invitation handed over to another user by an agenda transfer
    Related = 4,
}
