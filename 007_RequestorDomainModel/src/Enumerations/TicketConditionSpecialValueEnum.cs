namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Special value for ticket condition
/// </summary>
public enum TicketConditionSpecialValueEnum
{
    /// <summary>
    /// CURRENT_USER
    /// </summary>
    CURRENT_USER = 1,

    /// <summary>
    /// CURRENT_OPERATORGROUPS
    /// </summary>
    CURRENT_OPERATORGROUPS = 2,

    /// <summary>
    /// EMPTY_VALUE
    /// </summary>
    EMPTY_VALUE = 7,
}
