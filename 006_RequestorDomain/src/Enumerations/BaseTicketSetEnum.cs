/*
 * Four base ticket sets numbered 0 to 3; Standard, at 0, is the default value.
 */
namespace Requestor.Domain.Enumerations
{
    public enum BaseTicketSetEnum
    {
        Standard = 0,
        SuperOperator = 1,
        ManagersInclude = 2,
        ManagersOnly = 3
    }
}
