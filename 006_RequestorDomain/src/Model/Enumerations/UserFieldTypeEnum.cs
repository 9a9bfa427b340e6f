namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Value 12 is unused, so Tags is 13; Custom stays at 1000.
    /// </summary>
    public enum UserFieldTypeEnum
    {
        FirstName = 1,
        LastName = 2,
        DisplayName = 3,
        NoteBesideName = 4,
        Phone = 5,
        Email = 6,
        AdditionalInformation = 7,
        Language = 8,
        TimeZone = 9,
        UserName = 10,
        Role = 11,
        Tags = 13,
        Custom = 1000,
        Department = 15,
        Position = 17,
        Address = 18,
        CreationDate = 20,
        LastLoginDate = 21,
    }
}
