namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of different views rule's operators
/// </summary>
public enum ViewRuleOperatorEnum
{
    /// <summary>
    /// Is
    /// </summary>
    Is = 1,

    /// <summary>
    /// Is not
    /// </summary>
    IsNot = 2,

    /// <summary>
    /// Is greater than
    /// </summary>
    IsGreaterThan = 3,

    /// <summary>
    /// Is less than
    /// </summary>
    IsLessThan = 4,

    /// <summary>
    /// Is before
    /// </summary>
    IsBefore = 5,

    /// <summary>
    /// Is after
    /// </summary>
    IsAfter = 6,

    /// <summary>
    /// Contains
    /// </summary>
    Contains = 7,

    /// <summary>
    /// Begins with
    /// </summary>
    BeginsWith = 8,

    /// <summary>
    /// Ends with
    /// </summary>
    EndsWith = 9,
    
    /// <summary>
    /// Does not contain
    /// </summary>
    DoesNotContain = 10,
    
    /// <summary>
    /// Approved
    /// </summary>
    Approved = 11,
    
    /// <summary>
    /// Not approved
    /// </summary>
    NotApproved = 12,
    
    /// <summary>
    /// Waiting for approval
    /// </summary>
    WaitingForApproval = 13,
    
    /// <summary>
    /// Not decided yet
    /// </summary>
    NotDecidedYet = 14,

    /// <summary>
    /// Is greater or equal
    /// </summary>
    IsGreaterOrEqual = 15,
}
