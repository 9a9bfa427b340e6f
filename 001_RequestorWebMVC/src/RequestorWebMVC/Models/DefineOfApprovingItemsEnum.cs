/*
 * Two choices, WorkPosition = 1 and SpecialValue = 2; no member has the value 0.
 */
namespace RequestorWebMVC.Models
{
    public enum DefineOfApprovingItemsEnum
    {
        WorkPosition = 1,
        SpecialValue = 2,
    }
}
