/*
 * Three currency codes numbered 1 to 3; 0 names none of them.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum CurrencyEnum
    {
        CZK = 1,
        EUR = 2,
        USD = 3
    }
}
