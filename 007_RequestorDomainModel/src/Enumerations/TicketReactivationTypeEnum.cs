using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Enum which displays ticket reactivation types
/// </summary>
public enum TicketReactivationTypeEnum
{
    /// <summary>
    /// Ticket to beginning
    /// </summary>
    [Display(Name = nameof(LocalizationRes.ToBeginning), ResourceType = typeof(LocalizationRes))]
    ToBeginning = 1,

    /// <summary>
    /// Ticket to solution
    /// </summary>
    [Display(Name = nameof(LocalizationRes.ToSolution), ResourceType = typeof(LocalizationRes))]
    ToSolution = 2,
}
