using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Values of extended custom fields filled in ticket.
  /// </summary>
  public class CustomFormFieldDataAutomationEventAction: CustomFormFieldData
  {
    /// <summary>
    /// AutomationEventAction presentation. It is condition when this value is applied.
    /// </summary>
    [ForeignKey("AutomationEventAction")]
    public int AutomationEventActionId { get; set; }
    /// <summary>
    /// Instance AutomationEventAction represented by AutomationEventActionId.
    /// </summary>
    public virtual AutomationEventAction AutomationEventAction { get; set; }
  }
}
