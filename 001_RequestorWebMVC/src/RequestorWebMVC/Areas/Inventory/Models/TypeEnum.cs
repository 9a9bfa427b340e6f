/*
 * Numbers the field types 1 to 11 without gaps and sets Custom apart at 100; no member has the
 * value 0.
 */
namespace RequestorWebMVC.Areas.Inventory.Models
{
    public enum TypeEnum
    {
        Text = 1,
        Number = 2,
        Checkbox = 3,
        DateTime = 4,
        DropDown = 5,
        Decimal = 6,
        CheckboxList = 7,
        Textarea = 8,
        Attachments = 9,
        Pictures = 10,
        ProductAndVendor = 11,
        Custom = 100,
    }
}
