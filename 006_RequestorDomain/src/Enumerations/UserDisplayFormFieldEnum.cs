/*
 * Numbers user display fields 1 to 5, declared out of numeric order, with Specific at 1000.
 */
namespace Requestor.Domain.Enumerations
{
    public enum UserDisplayFormFieldEnum
    {
        UserField = 1,
        UserFullName = 2,
        InternalGroups = 3,
        OperatorGroups = 4,
        Specific = 1000,
        Email = 5,
    }
}
