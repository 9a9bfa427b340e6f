namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Represents type of the field of the condition
/// </summary>
public enum TicketConditionValueTypeEnum
{
    /// <summary>
    /// Spinner
    /// </summary>
    Spinner = 1,

    /// <summary>
    /// Textbox
    /// </summary>
    Textbox = 2,

    /// <summary>
    /// Date
    /// </summary>
    Date = 3,

    /// <summary>
    /// DropDownList
    /// </summary>
    DropDownList = 4,

    /// <summary>
    /// DropDownListUser
    /// </summary>
    DropDownListUser = 5,

    /// <summary>
    /// DropDownListServiceTree
    /// </summary>
    DropDownListServiceTree = 6,

    /// <summary>
    /// Time
    /// </summary>
    Time = 7,

    /// <summary>
    /// DropDownListCustomer
    /// </summary>
    DropDownListCustomer = 8,
}
