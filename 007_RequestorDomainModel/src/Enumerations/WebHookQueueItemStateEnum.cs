namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Represents send web hook queue item state
/// </summary>
public enum WebHookQueueItemStateEnum
{
    /// <summary>
    /// Waiting
    /// </summary>
    Waiting = 1,

    /// <summary>
    /// Sending
    /// </summary>
    Sending = 2,

    /// <summary>
    /// Sent
    /// </summary>
    Sent = 3,

    /// <summary>
    /// Error
    /// </summary>
    Error = 4,
    
    /// <summary>
    /// Send process canceled, because event of the web hook is no longer relevant to ticket
    /// </summary>
    Canceled = 5,
}
