/*
 * Two tag kinds: Ticket at 1 and UserAndCompany at 2.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum TagTypeEnum
    {
        Ticket = 1,
        UserAndCompany = 2
    }
}
