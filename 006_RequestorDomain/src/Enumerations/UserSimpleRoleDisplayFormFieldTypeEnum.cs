/*
 * Three display field kinds numbered 1, 2 and 4; no member is 3.
 */
namespace Requestor.Domain.Enumerations
{
    public enum UserSimpleRoleDisplayFormFieldTypeEnum
    {
        CustomerField = 1,
        CustomerGroups = 2,
        CustomerNameAndRegistrationNumber = 4,
    }
}
