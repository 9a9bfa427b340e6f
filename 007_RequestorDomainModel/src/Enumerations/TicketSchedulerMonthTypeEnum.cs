namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Ticket scheduler month type
/// </summary>
public enum TicketSchedulerMonthTypeEnum
{
    /// <summary>
    /// Days
    /// </summary>
    Days = 1,

    /// <summary>
    /// On
    /// </summary>
    On = 2,
}
