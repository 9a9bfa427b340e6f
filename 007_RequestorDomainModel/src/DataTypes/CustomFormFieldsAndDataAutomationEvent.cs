using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A custom form field with the value an automation event's action sets for it (null when it
    /// sets none).
    /// </summary>
    public class CustomFormFieldsAndDataAutomationEvent
    {
        public CustomFormField customFormField { get; set; }
        public CustomFormFieldDataAutomationEventAction customFormFieldDataAutomation { get; set; }
    }
}
