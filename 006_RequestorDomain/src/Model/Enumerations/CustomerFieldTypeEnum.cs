namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Values 8 to 11 are unused here, so the shared fields keep the same numbers as
    /// CustomerGridFieldTypeEnum.
    /// </summary>
    public enum CustomerFieldTypeEnum
    {
        Name = 1,
        Phone = 2,
        Email = 3,
        Domain = 4,
        Tags = 5,
        TimeZone = 6,
        Www = 7,
        StreetNumber = 12,
        City = 13,
        PostalCode = 14,
        CountryCode = 15,
        Description = 16,
        Custom = 1000
    }
}
