namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Types of additional metrics for ticket
/// </summary>
public enum TicketMetricsEnum
{
    /// <summary>
    /// First assign time
    /// </summary>
    FirstAssignTime = 1,

    /// <summary>
    /// First reply time
    /// </summary>
    FirstReplyTime = 2,
}
