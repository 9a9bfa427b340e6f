/*
 * Numbers twelve ticket origins, 1 to 12 with no gaps; the default 0 is none of them, while
 * Unknown is an explicit 11.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum TicketSourceEnum
    {
        Web = 1,
        Email = 2,
        Api = 3,
        AutoTicket = 4,
        OperatorPhoneCall = 5,
        OperatorEmail = 6,
        OperatorPersonally = 7,
        Portal = 8,
        Imported = 9,
        WebAnonymous = 10,
        Unknown = 11,
        Chat = 12,
    }
}
