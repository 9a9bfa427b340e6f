/*
 * Numbers the columns of a customer grid, 1 through 17, with Custom at 1000; same-named members in
 * CustomerFieldTypeEnum share these numbers, e.g. City is 13 in both.
 */
namespace Requestor.Domain.Enumerations
{
    public enum CustomerGridFieldTypeEnum
    {
        Name = 1,
        Phone = 2,
        Email = 3,
        Domain = 4,
        Tags = 5,
        TimeZone = 6,
        Www = 7,
        Icon = 8,
        UsersCount = 9,
        TicketsCount = 10,
        Disabled = 11,
        StreetNumber = 12,
        City = 13,
        PostalCode = 14,
        CountryCode = 15,
        Description = 16,
        Groups = 17,
        Custom = 1000
    }
}
