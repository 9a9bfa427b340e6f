namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of the trigger 
/// </summary>
public enum TicketSchedulerTypeEnum
{
    /// <summary>
    /// Daily
    /// </summary>
    Daily = 1,

    /// <summary>
    /// Weekly
    /// </summary>
    Weekly = 2,

    /// <summary>
    /// Monthly
    /// </summary>
    Monthly = 3,

    /// <summary>
    /// Once
    /// </summary>
    Once = 4,
}
