/*
 * Severity levels for operation messages, numbered upward from success to error.
 */
namespace Requestor.Domain.Model.OperationMessages;

public enum MessageType
{
    /// <summary>
    /// Zero, so an unset MessageType defaults to Success.
    /// </summary>
    Success = 0,
    Information = 1,
    Warning = 2,
    Error = 3,
}
