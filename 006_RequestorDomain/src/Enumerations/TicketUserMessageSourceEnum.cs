/*
 * Numbers four ticket message sources, Web through AutoMessage, as 1 to 4.
 */
namespace Requestor.Domain.Enumerations
{
    public enum TicketUserMessageSourceEnum
    {
        Web = 1,
        Email = 2,
        Api = 3,
        AutoMessage = 4
    }
}
