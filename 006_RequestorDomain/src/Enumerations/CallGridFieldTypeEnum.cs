/*
 * Numbers the columns a call grid can show, 1 through 12 with no gaps, with Custom set apart at
 * 1000.
 */
namespace Requestor.Domain.Enumerations
{
    public enum CallGridFieldTypeEnum
    {
        Call = 1,
        Operator = 2,
        PhoneNumber = 3,
        RingingDate = 4,
        Duration = 5,
        Record = 6,
        Caller = 7,
        CallerCompany = 8,
        Tickets = 9,
        CategoryItemsOfCall = 10,
        Note = 11,
        UniqueId = 12,
        Custom = 1000
    }
}
