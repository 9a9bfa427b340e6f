/*
 * Numbers the kinds of custom field, from DropDown at 1 to DataMailBox at 41 with no gaps. Every
 * member carries an explicit value, so its position in the source does not affect its number.
 */
namespace Requestor.Domain.Enumerations
{
    public enum CustomFieldTypeEnum
    {
        DropDown = 1,
        Textbox = 2,
        MultiLine = 3,
        Numeric = 4,
        Decimal = 5,
        CheckBox = 6,
        RegularExpression = 7,
        Priority = 8,
        CheckBoxList = 9,
        Date = 10,
        Time = 11,
        Url = 12,
        ID = 13,
        AD = 14,
        DateTime = 15,
        DateRange = 16,
        Ticket = 17,
        Money = 18,
        Email = 19,
        OptinList = 20,
        /// <summary>
        /// None is 0, the value default(CustomFieldTypeEnum) and any unset field of this type hold,
        /// even though it is declared in the middle of the list.
        /// </summary>
        None = 0,
        Street = 21,
        City = 22,
        ZIP = 23,
        Country = 24,
        CustomEntity2 = 25,
        FileControl = 26,
        Label = 27,
        /// Domain name (text)
        Domain = 28,
        /// Single-line text checked for uniqueness and length
        SimpleText = 29,
        NegativeNumber = 30,
        CommaSeparatedList = 31,
        UsStateDropDownList = 32,
        NumberVAT = 33,
        CustomerId = 34,
        Residence = 35,
        TaxId = 36,
        AdditionalData = 37,
        ActivityRemark = 38,
        OfficialName = 39,
        BlackList = 40,
        DataMailBox = 41,
    }
}
