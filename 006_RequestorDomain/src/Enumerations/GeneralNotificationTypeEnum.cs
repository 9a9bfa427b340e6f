/*
 * Numbers notification kinds 1 to 7; the default value 0 matches no member.
 */
namespace Requestor.Domain.Enumerations
{
    public enum GeneralNotificationTypeEnum
    {
        NewComment = 1,
        EditComment = 2,
        NewTicket = 3,
        TicketChange = 4,
        DeadlineWarning = 5,
        Invitation = 6,
        SlaEscalation = 7
    }
}
