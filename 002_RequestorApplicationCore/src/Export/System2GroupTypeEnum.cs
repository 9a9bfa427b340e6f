/*
 * Grouping options numbered from 1: user, ticket type, customer, timespan, service.
 */
namespace Requestor.Application.Core.Export
{
    public enum System2GroupTypeEnum
    {
        User = 1,
        TicketType = 2,
        Customer =3,
        Timespan =4,
        Service =5
    }
}
