namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Represents escalation state of the ticket
/// </summary>
public enum TicketEscalationStateEnum
{
    /// <summary>
    /// Not escalated
    /// </summary>
    NotEscalated = 0,

    /// <summary>
    /// In queue
    /// </summary>
    InQueue = 1,

    /// <summary>
    /// In solution
    /// </summary>
    InSolution = 2,

    /// <summary>
    /// Escalation finished
    /// </summary>
    EscalationFinished = 3,
}
