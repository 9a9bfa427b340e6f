namespace Requestor.Domain.Enumerations
{
    /// <summary>
    /// Values are explicit; new field types should take numbers after 14.
    /// </summary>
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
        AD = 14
    }
}
