namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Resources for web notifications
/// </summary>
public enum WebNotificationResourceEnum
{
    /// <summary>
    /// New chat message received
    /// </summary>
    ChatMessageReceived = 1,
    
    /// <summary>
    /// New chat was created
    /// </summary>
    NewChatCreated,

    /// <summary>
    /// New comment on filtered ticket
    /// </summary>
    NewComment,

    /// <summary>
    /// Edited comment on filtered ticket
    /// </summary>
    EditComment,

    /// <summary>
    /// New ticket on filtered view
    /// </summary>
    NewTicket,

    /// <summary>
    /// Ticket change on filtered view
    /// </summary>
    TicketChange,

    /// <summary>
    /// Deadline is near on filtered view
    /// </summary>
    DeadlineWarning,

    /// <summary>
    /// Invitation
    /// </summary>
    Invitation,

    /// <summary>
    /// SLA escalation on filtered view
    /// </summary>
    SlaEscalation,

    /// <summary>
    /// First messenger message of channel
    /// </summary>
    MessengerMessageReceived,

    /// <summary>
    /// New Call
    /// </summary>
    NewCall,
}
