using System.ComponentModel.DataAnnotations;
using ViewGroupShareTypeEnumRes = Requestor.Domain.Model.Enumerations.Localization.ViewGroupShareTypeEnum;

namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// How group of the views security is shared with others
/// </summary>
public enum ViewGroupShareTypeEnum
{
    /// <summary>
    /// Unshared
    /// </summary>
    [Display(Name = nameof(ViewGroupShareTypeEnumRes.Unshared), ResourceType = typeof(ViewGroupShareTypeEnumRes))]
    Unshared = 1,

    /// <summary>
    /// ForEveryone
    /// </summary>
    [Display(Name = nameof(ViewGroupShareTypeEnumRes.ForEveryone), ResourceType = typeof(ViewGroupShareTypeEnumRes))]
    ForEveryone = 2,

    /// <summary>
    /// ForEndUsersAndSmartUsers
    /// </summary>
    [Display(Name = nameof(ViewGroupShareTypeEnumRes.ForEndUsersAndSmartUsers), ResourceType = typeof(ViewGroupShareTypeEnumRes))]
    ForEndUsersAndSmartUsers = 3,

    /// <summary>
    /// ForOperators
    /// </summary>
    [Display(Name = nameof(ViewGroupShareTypeEnumRes.ForOperators), ResourceType = typeof(ViewGroupShareTypeEnumRes))]
    ForOperators = 4,

    /// <summary>
    /// ForOthers
    /// </summary>
    [Display(Name = nameof(ViewGroupShareTypeEnumRes.ForOthers), ResourceType = typeof(ViewGroupShareTypeEnumRes))]
    ForOthers = 5,
}
