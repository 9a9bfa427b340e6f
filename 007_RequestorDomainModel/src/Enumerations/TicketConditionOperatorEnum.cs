namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Numbers here do not match ViewRuleOperatorEnum for the same names (Contains is 5 here and 7
/// there; IsBefore is 9 here and 5 there). Convert between the two by name, never by casting the
/// integer.
/// </summary>
public enum TicketConditionOperatorEnum
{
    /// <summary>
    /// is
    /// </summary>
    Is = 1,

    /// <summary>
    /// is not
    /// </summary>
    IsNot = 2,

    /// <summary>
    /// is greater than
    /// </summary>
    IsGreaterThan = 3,

    /// <summary>
    /// is less than
    /// </summary>
    IsLessThan = 4,

    /// <summary>
    /// contains
    /// </summary>
    Contains = 5,

    /// <summary>
    /// begins with
    /// </summary>
    BeginsWith = 6,

    /// <summary>
    /// ends with
    /// </summary>
    EndsWith = 7,

    /// <summary>
    /// does not contain
    /// </summary>
    DoesNotContain = 8,

    /// <summary>
    /// is before
    /// </summary>
    IsBefore = 9,

    /// <summary>
    /// is after
    /// </summary>
    IsAfter = 10,

    /// <summary>
    /// is greater or equal
    /// </summary>
    IsGreaterOrEqual = 11,
}
