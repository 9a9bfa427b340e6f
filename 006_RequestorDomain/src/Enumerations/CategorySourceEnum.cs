/*
 * Three category sources numbered 1 to 3: Ticket, Call and Chat.
 */
namespace Requestor.Domain.Enumerations
{
    public enum CategorySourceEnum
    {
        Ticket = 1,
        Call = 2,
        Chat = 3
    }
}
