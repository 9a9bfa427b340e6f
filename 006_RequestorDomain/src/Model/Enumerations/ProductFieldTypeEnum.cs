/*
 * Product field kinds 1 to 3, with Custom set apart at 1000.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum ProductFieldTypeEnum
    {
        Description = 1,
        UserOrCompany = 2,
        Custom = 1000,
        Category = 3,
    }
}
