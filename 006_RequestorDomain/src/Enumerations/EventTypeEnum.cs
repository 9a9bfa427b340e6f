/*
 * Numbers kinds of recorded events, from Login at 1 to DeleteTrackTimeRecord at 15 with no gaps;
 * no member is 0, so a default value names none of them.
 */
namespace Requestor.Domain.Enumerations
{
    public enum EventTypeEnum
    {
        Login = 1,
        NewTicket = 2,
        NewComment = 3,
        ChangeService = 4,
        ChangeOperator = 5,
        ChangePriority = 6,
        DeleteTicket = 7,
        NewCustomer = 8,
        DeleteCustomer = 9,
        ChangeCustomerProperty = 10,
        CloseTicket = 11,
        ChangeAvailabilityInAutomaticTicketAssignment = 12,
        NewTrackTimeRecord = 13,
        UpdateTrackTimeRecord = 14,
        DeleteTrackTimeRecord = 15
    }
}
